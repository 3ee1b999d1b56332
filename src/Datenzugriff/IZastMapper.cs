/*
 * Extends the Zast data mapper with article selection queries, web service picture names, and
 * changed catalog article keys since a date passed as a string. Both selection methods take the
 * same arguments: filter criteria, an ORDER BY fragment, a maximum result count as a string, the
 * customer GLN and number, and a flag for adding Wkli data. By its name, the second method reads
 * only the memory table.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IZastMapper : IDatenMapper<Zast>
    {
        IList<Zast> HoleDatenFuerAuswahlArtikel(ServerParameter serverParameter,
                                                IList<Filterkriterium> filterkriterien,
                                                string orderByStatement, string maxErgebnismenge,
                                                string kundengln, bool wkliErgaenzung, int kundNr);
        IList<Zast> HoleDatenFuerAuswahlArtikelNurMemTab(ServerParameter serverParameter,
                                                IList<Filterkriterium> filterkriterien,
                                                string orderByStatement, string maxErgebnismenge,
                                                string kundengln, bool wkliErgaenzung, int kundNr);
        IList<Zast> HoleWebServiceBildNamen(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
        global::GlobaleDefinitionen.WebService.KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(ServerParameter serverParameter, string datum);
    }
}
