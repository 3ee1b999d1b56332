/*
 * Extends the Prik data mapper with two operations: fetching the first active catalog for
 * processing, and setting a catalog's EDIFACT file status.
 */
using ElvoNex.Implementationen.Edifact;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IPrikMapper : IDatenMapper<Prik>
    {
        Prik HoleErstenAktivenKatalogFuerBearbeitung(ServerParameter parameter);
        void SetzeStatus(ServerParameter parameter, EdifactDateiStatus status, Prik prik);
    }
}
