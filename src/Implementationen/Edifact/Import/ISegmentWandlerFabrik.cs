using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Liefert den Segmentwandler für ein Segment, oder null für Segmente ohne Wandler.
    /// </summary>
    public interface ISegmentWandlerFabrik<TKopf, TPosition>
    {
        ISegmentWandlerBasis<TKopf, TPosition> Erzeuge(ServerParameter serverParameter, Segment segment);
    }
}
