/*
 * FileHelpers record for one comma-delimited header line. Fields map to columns in declaration
 * order, all text columns quoted. ErmittleId returns the value read into SegmentId.
 */
using System;
using FileHelpers;

namespace ElvoNex.Implementationen.WebService.FashionUnited
{
    [DelimitedRecord(",")]
    public class KopSegment : ISegment
    {
        [FieldQuoted]
        public string SegmentId;

        [FieldQuoted]
        public string MessageType;

        [FieldQuoted]
        public string MessageNumber;

        /// <summary>
        /// Unquoted column parsed with the exact pattern yyyyMMdd: four-digit year, then two-digit
        /// month and day.
        /// </summary>
        [FieldConverter(ConverterKind.Date, "yyyyMMdd")]
        public DateTime MessageDate;
        
        [FieldQuoted]
        public string SupplierEan;

        [FieldQuoted]
        public string BuyerEan;

        [FieldQuoted]
        public string Currency;


        public string ErmittleId()
        {
            return SegmentId;
        }
    }
}
