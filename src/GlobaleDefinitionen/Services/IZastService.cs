/*
 * Adds to IServiceBasis<Zast> two article selections with identical parameters, a NurMemTab
 * variant among them, plus an image-name query and the keys of changed catalogue articles since a
 * date passed as a string. Sort order and maximum result count also travel as strings, and none of
 * the operations takes a ServerParameter.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen.WebService;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Artikelsuche des Webshops über die Suchtabellen.
    /// </summary>
    [ServiceContract]
    public interface IZastService : IServiceBasis<Zast>
    {
        [OperationContract]
        IList<Zast> HoleDatenFuerAuswahlArtikel(IList<Filterkriterium> filterkriterien, string orderByStatement,
            string maxErgebnismenge, string kundengln, bool wkliErgaenzung, int kundNr);

        /// <summary>
        /// Takes exactly the same parameters as HoleDatenFuerAuswahlArtikel, so a caller can switch
        /// between the two without reshaping its arguments.
        /// </summary>
        [OperationContract]
        IList<Zast> HoleDatenFuerAuswahlArtikelNurMemTab(IList<Filterkriterium> filterkriterien, string orderByStatement,
            string maxErgebnismenge, string kundengln, bool wkliErgaenzung, int kundNr);

        [OperationContract]
        IList<Zast> HoleWebServiceBildNamen(IList<Filterkriterium> filterkriterien);

        [OperationContract]
        KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(string abdatum);
    }
}
