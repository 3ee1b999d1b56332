/*
 * Extends the Wart data mapper with picture name lists built from filter criteria. It also updates
 * access data for one article key and looks up articles for several EANs passed as one string.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;


namespace ElvoNex.Datenzugriff
{
    public interface IWartMapper : IDatenMapper<Wart>
    {
        IList<Wart> HoleBildnamenListe(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
        void AktualisiereZugriffsdaten(ServerParameter serverParameter, int keyWart);
        IList<Wart> HoleAlleFuerEans(ServerParameter serverParameter, string eansString);
    }
}
