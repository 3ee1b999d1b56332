/*
 * FileHelpers record for one comma-delimited line, with columns in declaration order. Every column
 * is quoted except the article count. ErmittleId returns SegmentId.
 */
using FileHelpers;

namespace ElvoNex.Implementationen.WebService.FashionUnited
{
    [DelimitedRecord(",")]
    public class SetSegment : ISegment
    {
        [FieldQuoted]
        public string SegmentId;

        [FieldQuoted]
        public string SublineNumber;

        [FieldQuoted]
        public string PrimaryArticleCode;

        [FieldQuoted]
        public string PrimaryType;

        /// <summary>
        /// Unquoted column, parsed as an integer.
        /// </summary>
        public int NumberOfArticles;

        public string ErmittleId()
        {
            return SegmentId;
        }
    }
}
