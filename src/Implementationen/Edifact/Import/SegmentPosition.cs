namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Stelle eines Werts im Segment: <see cref="Gruppe"/> ist das Datenelement (0 = das
    /// Segmentkennzeichen), <see cref="Element"/> die Komponente darin, von 0 an gezählt.
    /// </summary>
    public class SegmentPosition
    {
        public SegmentPosition(int gruppe, int element)
        {
            Gruppe = gruppe;
            Element = element;
        }

        public int Gruppe { get; private set; }

        public int Element { get; private set; }
    }
}
