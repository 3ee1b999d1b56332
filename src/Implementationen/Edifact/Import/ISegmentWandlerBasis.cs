using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Wandelt ein Segment in Kopf und Position einer Nachricht.
    /// </summary>
    public interface ISegmentWandlerBasis<TKopf, TPosition>
    {
        /// <summary>Wandelt das Segment; Fehler kommen im Ergebnis zurück, nie als Ausnahme.</summary>
        FehlerObjekt Wandle(Segment segment, TKopf kopf, TPosition position, EdifactWandler daten);

        /// <summary>Ob das LIN-Segment eine Komponente eines Displayartikels beschreibt.</summary>
        bool IstEsEineDisplayartikelKomponente(Segment segment);

        /// <summary>Die Displayartikelkomponenten nach diesem Segment, oder null, wenn sie bleiben, wie sie sind.</summary>
        IList<object> ErmittleDisplayartikelKomponente(Segment segment, IList<TPosition> positionen, IList<object> komponenten, Dictionary<string, string> eanJePosition, byte mandant);
    }
}
