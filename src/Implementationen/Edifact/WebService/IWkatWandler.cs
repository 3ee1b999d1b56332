using System;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.WebService
{
    /// <summary>
    /// Überträgt die Kopfdaten eines Katalogs in den Webkatalog.
    /// </summary>
    public interface IWkatWandler
    {
        void Wandle(ServerParameter parameter, Prik prik, Wkat wkat, DateTime editdat);
    }
}
