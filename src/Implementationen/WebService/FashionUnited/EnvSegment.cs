/*
 * Comma-delimited FileHelpers record for the ENV envelope line. FuVerarbeiter keeps the most
 * recent one, and PrikErzeuger copies its sender, receiver and interchange reference into each
 * catalog header built after it.
 */
using FileHelpers;

namespace ElvoNex.Implementationen.WebService.FashionUnited
{
    [DelimitedRecord(",")]
    public class EnvSegment : ISegment
    {
        [FieldQuoted]
        public string SegmentId;
        [FieldQuoted]
        public string SenderEan;
        [FieldQuoted]
        public string ReceiverEan;
        [FieldQuoted]
        public string Ichref;
        /// <summary>
        /// FieldOptional lets lines without this trailing column still parse.
        /// </summary>
        [FieldQuoted, FieldOptional]
        public bool? IdTest;

        public string ErmittleId()
        {
            return SegmentId;
        }
    }
}
