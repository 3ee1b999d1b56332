using System;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Ergebnis einer gewandelten Nachricht, gemeldet am Ende der Nachricht.
    /// </summary>
    public class EdifactNachrichtVerarbeitetArgs : EventArgs
    {
        public bool Erfolgreich { get; set; }

        public FehlerObjekt Fehler { get; set; }
    }
}
