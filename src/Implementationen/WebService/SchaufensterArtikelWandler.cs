/*
 * Expands one Schaufenster article into booking parameters, one per EAN in its list. Each
 * parameter carries the article's GLN, article number, Ausfuehrung, model and colour together with
 * that single EAN.
 */
namespace ElvoNex.Implementationen.WebService
{
    using System.Collections.Generic;
    using System.Linq;
    using ElvoNex.Datenzugriff.WebService;
    using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;
    using ElvoNex.Implementationen.WebService.Schaufenster;

    public class SchaufensterArtikelWandler : ISchaufensterArtikelWandler
    {
        public IList<IBuchungsparameterSchaufensterAktualisierer> Wandle(SchaufensterArtikeldaten artikeldaten)
        {
            // A null article or a null EAN list gives an empty list, so the caller's loop executes
            // nothing.
            if (artikeldaten == null || artikeldaten.EanListe == null)
            {
                return new List<IBuchungsparameterSchaufensterAktualisierer>();
            }

            // Example: an article with EANs A and B yields two parameters that differ only in Ean,
            // and a duplicated EAN yields a duplicated parameter. Cast turns the concrete objects
            // into the interface type that the returned list holds.
            return artikeldaten.EanListe.Select(ean => _ErstelleBuchungsparameter(artikeldaten, ean)).Cast<IBuchungsparameterSchaufensterAktualisierer>().ToList();
        }

        private BuchungsparameterSchaufensterAktualisierer _ErstelleBuchungsparameter(SchaufensterArtikeldaten artikeldaten, string ean)
        {
            return new BuchungsparameterSchaufensterAktualisierer
                                                          {
                                                              HerstellerGln = artikeldaten.Gln,
                                                              Artikelnr = artikeldaten.Artikelnummer,
                                                              Ausfuehrung = artikeldaten.Ausfuehrung,
                                                              Modell = artikeldaten.Modell,
                                                              Farbe = artikeldaten.Farbe,
                                                              Ean = ean
                                                          };
        }
    }
}
