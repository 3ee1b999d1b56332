/*
 * Extends the Prip data mapper with a status update that covers a whole list of records at once.
 * It also looks up the highest Prip key stored under one Prik key.
 */
using ElvoNex.Implementationen.Edifact;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IPripMapper : IDatenMapper<Prip>
    {
        void SetzeStatus(ServerParameter parameter, List<Prip> artikelgroessen, EdifactDateiStatus status);
        int HoleMaxPripKeyFuerEinenPrikKey(ServerParameter parameter, int keyPrik);
    }
}
