/*
 * Builds a list of WsBild entries for the given parameters and an optional last-run time.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
    public interface IBildnamenListenErsteller
    {
        IList<WsBild> HoleBildListe(ServerParameter parameter, DateTime? letzteAusfuehrung);
    }
}
