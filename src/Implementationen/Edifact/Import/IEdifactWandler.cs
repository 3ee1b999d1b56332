using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Wandelt die Nachrichten eines EDIFACT-Austauschs: je Nachricht erst die Kopfsegmente bis vor
    /// das erste LIN, dann jedes weitere Segment bis UNT.
    /// </summary>
    public interface IEdifactWandler
    {
        /// <summary>Dateiname ohne Pfad.</summary>
        string Dateiname { get; set; }

        bool IstSabu { get; set; }

        /// <summary>Wird am Ende jeder Nachricht ausgelöst.</summary>
        event EventHandler<EdifactNachrichtVerarbeitetArgs> NachrichtVerarbeitet;

        void WandleKopf(ServerParameter serverParameter, IList<Segment> segmente);

        void Wandle(ServerParameter serverParameter, Segment segment);
    }
}
