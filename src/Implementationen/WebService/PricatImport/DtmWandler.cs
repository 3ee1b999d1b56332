/*
 * Reads a DTM segment and converts its date text using the format code given in the same segment.
 * The result is stored on the header or on the current position, according to the shared
 * KopfWirdGewandelt flag. The date qualifier then picks the target field. An unknown qualifier
 * throws InvalidDataException, which this class does not catch.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport
{
    #region

    using System;
    using System.IO;
    using System.Linq;

    #endregion

    public class DtmWandler : PricatSegmentWandlerBasis
    {
        private string _DatumsFunktion;

        private string _DatumsWert;

        private string _DatumsFormat;

        private string _Funktion;

        /// <summary>
        /// Numeric format code. If the format element is missing or not an integer, TryParse leaves
        /// it at 0, and 0 is passed to the conversion.
        /// </summary>
        private int _Format;

        private DateTime _Datum;

        /// <summary>
        /// The date is converted before the qualifier is examined. The conversion therefore runs
        /// for every segment, including ones later rejected for an unknown qualifier.
        /// </summary>
        protected override void _LiesDieWerteAusDemSegment()
        {
            this._BestimmeDieWerteAusDemSegment();
            this._KonvertiereDasDatum();
            this._TrageDasDatumEin();
        }

        private void _BestimmeDieWerteAusDemSegment()
        {
            this._DatumsFunktion = this._Segment.ErmittleWert(this._SegmentPositionen.DtmDatumsFunktion.Gruppe, this._SegmentPositionen.DtmDatumsFunktion.Element);
            this._DatumsWert = this._Segment.ErmittleWert(this._SegmentPositionen.DtmDatumsWert.Gruppe, this._SegmentPositionen.DtmDatumsWert.Element);
            this._DatumsFormat = this._Segment.ErmittleWert(this._SegmentPositionen.DtmDatumsFormat.Gruppe, this._SegmentPositionen.DtmDatumsFormat.Element);
            this._Funktion = this._DatumsFunktion;
            int.TryParse(this._DatumsFormat, out this._Format);
        }

        private void _KonvertiereDasDatum()
        {
            this._Datum = Edifact.Datumskonvertierung.Konvertiere(this._DatumsWert, this._Format);
        }

        private void _TrageDasDatumEin()
        {
            if (this._EdifactDaten.KopfWirdGewandelt)
            {
                this._TragDasDatumInDenKopfEin();
            }
            else
            {
                this._TragDasDatumInDiePositionEin();
            }
        }

        /// <summary>
        /// Header qualifiers 137, 157, 21E, 44 and 362 each fill one header date. Position
        /// qualifiers are not accepted here and throw.
        /// </summary>
        private void _TragDasDatumInDenKopfEin()
        {
            switch (this._Funktion)
            {
                case "137":
                    this._Kopf.prik_erstelldatum = this._Datum;
                    this._EdifactDaten.Tabellenfeld = "prik_erstelldatum";
                    break;
                case "157":
                    this._Kopf.prik_gueltig_von = this._Datum;
                    this._EdifactDaten.Tabellenfeld = "prik_gueltig_von";
                    break;
                case "21E":
                    this._Kopf.prik_gueltig_bis = this._Datum;
                    this._EdifactDaten.Tabellenfeld = "prik_gueltig_bis";
                    break;
                case "44":
                    this._Kopf.prik_verfuegbar_von = this._Datum;
                    this._EdifactDaten.Tabellenfeld = "prik_verfuegbar_von";
                    break;
                case "362":
                    this._Kopf.prik_verfuegbar_bis = this._Datum;
                    this._EdifactDaten.Tabellenfeld = "prik_verfuegbar_bis";
                    break;
                default:
                    throw new InvalidDataException("DatumsArt im Dtm-Segment fehlerhaft : " + this._DatumsFunktion + " Segment: " + this._Segment);
            }
        }

        private void _TragDasDatumInDiePositionEin()
        {
            // Two qualifiers each lead to the same order-from or order-until field. 76 is a range
            // that sets both delivery dates from one value.
            switch (this._Funktion)
            {
                case "423":
                case "47E":
                    this._Position.prip_bestellbar_von = this._Datum;
                    this._EdifactDaten.Tabellenfeld = "prip_bestellbar_von";
                    break;
                case "424":
                case "48E":
                    this._Position.prip_bestellbar_bis = this._Datum;
                    this._EdifactDaten.Tabellenfeld = "prip_bestellbar_bis";
                    break;
                case "64":
                    this._Position.prip_lieferbar_von = this._Datum;
                    this._EdifactDaten.Tabellenfeld = "prip_lieferbar_von";
                    break;
                case "63":
                    this._Position.prip_lieferbar_bis = this._Datum;
                    this._EdifactDaten.Tabellenfeld = "prip_lieferbar_bis";
                    break;
                // For a range such as "A-B", the start date is converted from the whole value and
                // the end date from "B", the last dash-separated part. Tabellenfeld ends up naming
                // only the end field.
                case "76":
                    this._Position.prip_lieferbar_von = this._Datum;
                    this._Position.prip_lieferbar_bis = Edifact.Datumskonvertierung.Konvertiere(this.LeseZweitenDatumswertAus(), this._Format);
                    this._EdifactDaten.Tabellenfeld = "prip_lieferbar_bis";
                    break;
                default:
                    throw new InvalidDataException("DatumsArt im Dtm-Segment fehlerhaft : " + this._DatumsFunktion + " Segment: " + this._Segment);
            }
        }

        /// <summary>
        /// Splits on "-", drops empty parts and returns the last one: "A-B" gives "B", "A-" gives
        /// "A", and a value without a dash is returned whole. An empty value leaves no parts, and
        /// Last then throws InvalidOperationException.
        /// </summary>
        private string LeseZweitenDatumswertAus()
        {
            return this._DatumsWert.Split(new[] { "-" }, StringSplitOptions.RemoveEmptyEntries)
                .Last();
        }
    }
}
