/*
 * Converts one LIN article line plus its KOP header into a catalog position (Prip). Most fields
 * are copied directly and several are passed through KuerzeAuf. The EAN is taken only for EN-typed
 * primary codes, and season year and half-year are parsed from the supplier season code. When the
 * line carries no VAT percentage, the rate is looked up among the tax rates of country NL. The
 * server parameters of the current call sit in a field for that lookup, so overlapping calls on
 * one instance would share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService.FashionUnited
{
    public class PripErzeuger : IPripErzeuger
    {
        private readonly IWustService _WustService;
        /// <summary>
        /// Set at the start of each Erzeuge call by _PruefeUndUebernehmeParameter and read by the
        /// tax lookup.
        /// </summary>
        private ServerParameter _ServerParameter;

        public PripErzeuger()
            : this(new WustImplementation())
        {
        }


        public PripErzeuger(IWustService wustService)
        {
            _WustService = wustService;
        }



        public global::GlobaleDefinitionen.Prip Erzeuge(ServerParameter serverParameter, LinSegment linSegment, KopSegment kopSegment)
        {
            _PruefeUndUebernehmeParameter(serverParameter, linSegment, kopSegment);
            var prip = new global::GlobaleDefinitionen.Prip();
            // Upper-casing makes en and EN both select the code as EAN; any other type leaves the
            // EAN empty.
            prip.prip_ean = linSegment.PrimaryType.ToUpper() == "EN" ? linSegment.PrimaryArticleCode : string.Empty;
            // The supplier article code fills both the manufacturer and the supplier article
            // number.
            prip.prip_herst_artnr = linSegment.SupplierArticleCode;
            prip.prip_lief_artnr = linSegment.SupplierArticleCode;
            prip.prip_lief_farbe_bez = linSegment.ColourDescriptionSupplier;
            prip.prip_lief_farbe = linSegment.ColourCodeSupplier.KuerzeAuf(30);
            prip.prip_marke = linSegment.Brand;
            prip.prip_lief_material = linSegment.Material;
            prip.prip_lief_weite = linSegment.SubsizeSupplier;
            // A null or empty size becomes an empty string, otherwise surrounding whitespace is
            // trimmed. The same value also goes into the FEDAS size.
            prip.prip_lief_groesse = string.IsNullOrEmpty(linSegment.SizeSupplier) ? string.Empty : linSegment.SizeSupplier.Trim();
            prip.prip_fedas_groesse = string.IsNullOrEmpty(linSegment.SizeSupplier) ? string.Empty : linSegment.SizeSupplier.Trim();
            prip.prip_mindestbestellmenge = linSegment.MinimumQuantity;
            prip.prip_lieferbar_von = linSegment.DeliveryFrom;
            prip.prip_lieferbar_bis = linSegment.DeliveryEnd;
            prip.prip_mwst_proz = _ErmittleMehrwertsteuer(linSegment);
            // The buyer group is passed through KuerzeAuf(6). The supplier group feeds three
            // fields through KuerzeAuf(6) and the text field through KuerzeAuf(50).
            prip.prip_wgru_dtb = linSegment.ArticleGroupBuyer.KuerzeAuf(6);
            prip.prip_wgru_ble = linSegment.ArticleGroupSupplier.KuerzeAuf(6);
            prip.prip_wgru_eas = linSegment.ArticleGroupSupplier.KuerzeAuf(6);
            prip.prip_wgru_text = linSegment.ArticleGroupSupplier.KuerzeAuf(50);
            prip.prip_beschreibung = linSegment.Description;
            prip.prip_ek_brutto = linSegment.GrossPrice;
            prip.prip_vk_soll = linSegment.AdvicePrice;
            prip.prip_lief_gg = linSegment.SizeRulerSupplier;
            prip.prip_aktion = linSegment.UpdateCode;
            prip.prip_saison_name = linSegment.SeasonSupplier;
            prip.prip_bildname = linSegment.Picture;
            prip.prip_eas_farbe = linSegment.ColorCodeBuyer;
            prip.prip_artikelname = linSegment.Model;
            // Purchase and sales currency both come from the header.
            prip.prip_ek_waer = kopSegment.Currency;
            prip.prip_vk_waer = kopSegment.Currency;
            prip.prip_gln_hersteller = kopSegment.SupplierEan;
            prip.prip_ursprungsland = "NL";
            // Both values come from the same supplier season code.
            prip.prip_saison_jahr = _ErstelleSaisonJahr(linSegment.SeasonSupplier);
            prip.prip_saison_parameter = _ErstelleSaisonParameter(linSegment.SeasonSupplier);
            prip.Status = ElementStatus.Neu;
            return prip;
        }

        private string _ErstelleSaisonParameter(string seasonSupplier)
        {
            // Null, empty and codes shorter than five characters fall back to STD.
            if (string.IsNullOrEmpty(seasonSupplier) || seasonSupplier.Length < 5)
            {
                return "STD";
            }

            // Index 4, the fifth character, selects the half: Z gives FS, W gives HW, anything
            // else STD. For example, 1234Z gives FS.
            var saisonParameter = seasonSupplier.Substring(4, 1);
            switch (saisonParameter)
            {
                case "Z":
                    return "FS";
                case "W":
                    return "HW";
                default:
                    return "STD";
            }
        }

        private short? _ErstelleSaisonJahr(string seasonSupplier)
        {
            // Null, empty or whitespace-only codes have no year.
            if (string.IsNullOrWhiteSpace(seasonSupplier))
            {
                return null;
            }

            try
            {
                // Convert.ToInt16 parses the value returned by Left(4). A non-numeric or
                // out-of-range value throws, and the catch turns that into null.
                return Convert.ToInt16(seasonSupplier.Left(4));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private decimal? _ErmittleMehrwertsteuer(LinSegment linSegment)
        {
            // A null or zero VatPercentage counts as missing and triggers the lookup; any other
            // value is used as given.
            if (_IstDieMehrwertsteuerLeer(linSegment))
            {
                return _ErmittleMehrwertsteuerAus(linSegment);
            }
            return linSegment.VatPercentage;
        }

        private bool _IstDieMehrwertsteuerLeer(LinSegment linSegment)
        {
            return linSegment.VatPercentage == null || linSegment.VatPercentage == 0;
        }

        private decimal? _ErmittleMehrwertsteuerAus(LinSegment linSegment)
        {
            // Each position missing a percentage makes its own query to the tax service; nothing
            // is cached between calls.
            var mwstListe = _ErmittleAlleSteuersaetzeFuersLand();
            var mwstKz = _HoleDasMwstKennzeichenAus(linSegment);
            var mwst = _ErmittleDieMehrwertsteuerFuer(mwstListe, mwstKz);
            if (mwst == null)
            {
                // When no rate has the key, the line's own value is returned, which here is null
                // or 0.
                return linSegment.VatPercentage;
            }
            return mwst.GetValueOrDefault();
        }

        private List<Wust> _ErmittleAlleSteuersaetzeFuersLand()
        {
            return _WustService.HoleAlleFuerFilter(_ServerParameter, _ErstelleFilter()).ToList();
        }

        private int _HoleDasMwstKennzeichenAus(LinSegment linSegment)
        {
            // S gives key 1, A gives 2 and E gives 3. Any other or missing code falls back to 1,
            // the same as S.
            switch (linSegment.VatRate)
            {
                case "S":
                    return 1;
                case "A":
                    return 2;
                case "E":
                    return 3;
                default:
                    return 1;
            }
        }

        private decimal? _ErmittleDieMehrwertsteuerFuer(IList<Wust> mwstListe, int mwstKz)
        {
            // If several rates share the key, the first in the returned order wins.
            var mwst = mwstListe.FirstOrDefault(x => x.wust_kz == mwstKz);
            if (mwst == null)
            {
                return null;
            }
            return mwst.wust_wert;
        }

        private IList<Filterkriterium> _ErstelleFilter()
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    // One equality filter on column wust_land with value NL.
                    Filtertyp = Filtertyp.Standard,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wust_land",
                    Wert = "NL"
                }
            };
        }

        /// <summary>
        /// Checks run in the order line, header, server parameters, and the first null found
        /// throws. The server parameters are stored only after all three checks pass.
        /// </summary>
        private void _PruefeUndUebernehmeParameter(ServerParameter serverParameter, LinSegment linSegment, KopSegment kopSegment)
        {
            if (linSegment == null)
            {
                throw new ArgumentNullException("linSegment");
            }
            if (kopSegment == null)
            {
                throw new ArgumentNullException("kopSegment");
            }
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            _ServerParameter = serverParameter;
        }
    }
}
