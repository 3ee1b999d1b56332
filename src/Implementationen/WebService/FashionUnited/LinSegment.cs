/*
 * FileHelpers record for one article line (LIN) of the comma-delimited file. Fields are read in
 * declaration order, so the order here must match the column order of the line. Quoted text fields
 * may be enclosed in quotes, LineNumber and UpdateCode are trimmed on both sides, and dates use
 * the yyyyMMdd format. PripErzeuger maps most fields into a catalog position, and FuVerarbeiter
 * uses ValidFrom and DeliveryEnd for the catalog's validity range.
 */
using System;
using FileHelpers;

namespace ElvoNex.Implementationen.WebService.FashionUnited
{
    [DelimitedRecord(",")]
    public class LinSegment : ISegment
    {
        [FieldQuoted]
        public string SegmentId;
        /// <summary>
        /// Trimming lets padded numbers such as " 12 " parse as 12.
        /// </summary>
        [FieldTrim(TrimMode.Both)]
        public int LineNumber;
        [FieldTrim(TrimMode.Both)]
        public string UpdateCode;
        /// <summary>
        /// ValidFrom is not nullable. FuVerarbeiter ignores a value equal to DateTime.MinValue when
        /// computing the catalog start.
        /// </summary>
        [FieldConverter(ConverterKind.Date, "yyyyMMdd")]
        public DateTime ValidFrom;
        [FieldQuoted]
        public string PrimaryArticleCode;
        /// <summary>
        /// PripErzeuger takes PrimaryArticleCode as the EAN only when this upper-cases to EN.
        /// </summary>
        [FieldQuoted]
        public string PrimaryType;
        [FieldQuoted]
        public string SupplierArticleCode;
        [FieldQuoted]
        public string BuyerArticleCode;
        [FieldQuoted]
        public string ArticleGroup;
        [FieldQuoted]
        public string ArticleGroupSupplier;
        [FieldQuoted]
        public string ArticleGroupBuyer;
        [FieldQuoted]
        public string Manufacture;
        [FieldQuoted]
        public string Brand;
        [FieldQuoted]
        public string Model;
        /// <summary>
        /// PripErzeuger derives season year and half-year from this value.
        /// </summary>
        [FieldQuoted]
        public string SeasonSupplier;
        [FieldQuoted]
        public string SeasonBuyer;
        [FieldQuoted]
        public string TargetAreaSupplier;
        [FieldQuoted]
        public string TargetAreaBuyer;
        [FieldQuoted]
        public string Material;
        [FieldQuoted]
        public string Design;
        [FieldQuoted]
        public string ColourDescriptionSupplier;
        [FieldQuoted]
        public string ColourCodeSupplier;
        [FieldQuoted]
        public string ColorDescriptionBuyer;
        [FieldQuoted]
        public string ColorCodeBuyer;
        [FieldQuoted]
        public string ColorDescription;
        [FieldQuoted]
        public string ColorCode;
        [FieldQuoted]
        public string SubsizeSupplier;
        [FieldQuoted]
        public string SubsizeBuyer;
        [FieldQuoted]
        public string Subsize;
        [FieldQuoted]
        public string Description;
        /// <summary>
        /// These flags are nullable, so an empty column can stay null.
        /// </summary>
        [FieldQuoted, FieldConverter(ConverterKind.Boolean)]
        public bool? IdConsumerUnit;
        [FieldQuoted, FieldConverter(ConverterKind.Boolean)]
        public bool? IdOrderableUnit;
        [FieldQuoted, FieldConverter(ConverterKind.Boolean)]
        public bool? IdDeliverable;
        [FieldQuoted]
        public string SizeRulerSupplier;
        [FieldQuoted]
        public string SizeRulerBuyer;
        [FieldQuoted]
        public string SizeRuler;
        [FieldQuoted]
        public string SizeSupplier;
        [FieldQuoted]
        public string SizeBuyer;
        [FieldQuoted]
        public string Size;
        public int MinimumQuantity;
        /// <summary>
        /// Unquoted numeric columns; the nullable ones allow an empty column.
        /// </summary>
        public int? BulkSize;
        public int? DeliveryTime;
        [FieldConverter(ConverterKind.Date,"yyyyMMdd")]
        public DateTime? DeliveryFrom;
        /// <summary>
        /// DeliveryEnd feeds both the position's prip_lieferbar_bis and the latest-date tracking in
        /// FuVerarbeiter.
        /// </summary>
        [FieldConverter(ConverterKind.Date,"yyyyMMdd")]
        public DateTime? DeliveryEnd;
        /// <summary>
        /// PripErzeuger maps this code to a tax key only when VatPercentage is null or zero.
        /// </summary>
        [FieldQuoted]
        public string VatRate;
        public decimal? VatPercentage;
        public decimal? NetPrice;
        public decimal? GrossPrice;
        public decimal? AdvicePrice;
        public decimal? DiscountPercentage;
        [FieldQuoted]
        public string Website;
        /// <summary>
        /// Copied to prip_bildname.
        /// </summary>
        [FieldQuoted]
        public string Picture;
        [FieldQuoted]
        public string Documentation;

        public string ErmittleId()
        {
            return SegmentId;
        }
    }
}
