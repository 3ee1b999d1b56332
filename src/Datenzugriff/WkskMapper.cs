/*
 * Maps rows of table wksk to Wksk objects and back for DatenMapper<Wksk>. Every single-row
 * statement matches on wksk_key_wkat, wksk_key_wart, wksk_key_waka and wksk_key_wksk. Unlike the
 * wkpr mapper, the insert supplies all four key columns, and there is no Speichere override, so
 * saving follows the base DatenMapper behaviour unchanged. The EAN is handled as in wkpr:
 * wksk_ean_bereinigt is derived from wksk_ean on every save.
 */
using System;
using System.Data;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;


namespace ElvoNex.Datenzugriff
{
    public class WkskMapper : DatenMapper<Wksk>, IWkskMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT * FROM dbo.wksk ";
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wksk element)
        {
            // Shared by insert and update. @WkskEanBereinigt is recomputed from wksk_ean through
            // EntferneFuehrendeNullen, so the in-memory wksk_ean_bereinigt is never written. The
            // placeholder @WkskAnlegedatum feeds column wksk_anlagedatum; its spelling differs
            // from the column name, so both statements must keep using @WkskAnlegedatum.
            var parameterliste = new[]
                                     {
		       Abfragen.ErzeugeParameter("@WkskKeyWkat",element.wksk_key_wkat)
		       ,Abfragen.ErzeugeParameter("@WkskKeyWart",element.wksk_key_wart)
		       ,Abfragen.ErzeugeParameter("@WkskKeyWaka",element.wksk_key_waka)
		       ,Abfragen.ErzeugeParameter("@WkskKeyWksk",element.wksk_key_wksk)
		       ,Abfragen.ErzeugeParameter("@WkskEan",element.wksk_ean)
		       ,Abfragen.ErzeugeParameter("@WkskEanBereinigt",element.wksk_ean.EntferneFuehrendeNullen())
		       ,Abfragen.ErzeugeParameter("@WkskMindestbestellmenge",element.wksk_mindestbestellmenge)
		       ,Abfragen.ErzeugeParameter("@WkskGesamtmenge",element.wksk_gesamtmenge)
		       ,Abfragen.ErzeugeParameter("@WkskKeineNachlieferungBeiTeillieferung",element.wksk_keine_nachlieferung_bei_teillieferung)
		       ,Abfragen.ErzeugeParameter("@WkskBestellbarVon",element.wksk_bestellbar_von)
		       ,Abfragen.ErzeugeParameter("@WkskBestellbarBis",element.wksk_bestellbar_bis)
		       ,Abfragen.ErzeugeParameter("@WkskEkBruttoGesamt",element.wksk_ek_brutto_gesamt)
		       ,Abfragen.ErzeugeParameter("@WkskEkWaer",element.wksk_ek_waer)
		       ,Abfragen.ErzeugeParameter("@WkskAnlegedatum",element.wksk_anlagedatum)
		       ,Abfragen.ErzeugeParameter("@WkskLieferbarVon",element.wksk_lieferbar_von)
		       ,Abfragen.ErzeugeParameter("@WkskLieferbarBis",element.wksk_lieferbar_bis)
	                               };

            return parameterliste;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.wksk ";
            
            // The key order here starts with wksk_key_wkat, unlike wkpr. All four key columns must
            // match.
            _SqlSelectEinen = @"SELECT * FROM dbo.wksk WHERE wksk_key_wkat = @WkskKeyWkat
   AND wksk_key_wart = @WkskKeyWart
   AND wksk_key_waka = @WkskKeyWaka
   AND wksk_key_wksk = @WkskKeyWksk";
            
            _SqlDelete = @"DELETE FROM dbo.wksk WHERE wksk_key_wkat = @WkskKeyWkat
   AND wksk_key_wart = @WkskKeyWart
   AND wksk_key_waka = @WkskKeyWaka
   AND wksk_key_wksk = @WkskKeyWksk";
            
            // Every non-key column is replaced by the element's value, so fields left at their
            // defaults overwrite the stored data. The key columns are only used in the WHERE
            // clause.
            _SqlUpdate = @" UPDATE dbo.wksk
    SET wksk_ean = @WkskEan,
        wksk_ean_bereinigt = @WkskEanBereinigt,
        wksk_mindestbestellmenge = @WkskMindestbestellmenge,
        wksk_gesamtmenge = @WkskGesamtmenge,
        wksk_keine_nachlieferung_bei_teillieferung = @WkskKeineNachlieferungBeiTeillieferung,
        wksk_bestellbar_von = @WkskBestellbarVon,
        wksk_bestellbar_bis = @WkskBestellbarBis,
        wksk_ek_brutto_gesamt = @WkskEkBruttoGesamt,
        wksk_ek_waer = @WkskEkWaer,
        wksk_anlagedatum = @WkskAnlegedatum,
        wksk_lieferbar_von = @WkskLieferbarVon,
        wksk_lieferbar_bis = @WkskLieferbarBis
WHERE wksk_key_wkat = @WkskKeyWkat
   AND wksk_key_wart = @WkskKeyWart
   AND wksk_key_waka = @WkskKeyWaka
   AND wksk_key_wksk = @WkskKeyWksk";
            
            // All four key columns are supplied, so wksk_key_wksk must be set on the element
            // before an insert.
            _SqlInsert = @"INSERT dbo.wksk
 (wksk_key_wkat, wksk_key_wart, wksk_key_waka, wksk_key_wksk,
   wksk_ean, wksk_mindestbestellmenge, wksk_gesamtmenge, wksk_keine_nachlieferung_bei_teillieferung,
   wksk_bestellbar_von, wksk_bestellbar_bis, wksk_ek_brutto_gesamt, wksk_ek_waer,
   wksk_anlagedatum, wksk_lieferbar_von, wksk_lieferbar_bis, wksk_ean_bereinigt)
VALUES
(@WkskKeyWkat, @WkskKeyWart, @WkskKeyWaka, @WkskKeyWksk,
   @WkskEan, @WkskMindestbestellmenge, @WkskGesamtmenge, @WkskKeineNachlieferungBeiTeillieferung,
   @WkskBestellbarVon, @WkskBestellbarBis, @WkskEkBruttoGesamt, @WkskEkWaer,
   @WkskAnlegedatum, @WkskLieferbarVon, @WkskLieferbarBis, @WkskEanBereinigt)";
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.wksk ";
        }

        /// <summary>
        /// No key check is done, so zero or default keys pass straight to the statements.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Wksk element)
        {
        }

        public override Wksk ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Mindestbestellmenge and Gesamtmenge are read as short, and wksk_ek_brutto_gesamt as
            // a non-nullable decimal. The bestellbar and lieferbar bounds are DateTime?, so a null
            // in either bound stays null, while wksk_anlagedatum is a plain DateTime.
            var element = new Wksk
                              {
                                  wksk_key_wkat = _ErmittleWert<int>(datensatz, "wksk_key_wkat"),
                                  wksk_key_wart = _ErmittleWert<int>(datensatz, "wksk_key_wart"),
                                  wksk_key_waka = _ErmittleWert<int>(datensatz, "wksk_key_waka"),
                                  wksk_key_wksk = _ErmittleWert<int>(datensatz, "wksk_key_wksk"),
                                  wksk_ean = _ErmittleWert<string>(datensatz, "wksk_ean"),
                                  wksk_ean_bereinigt = _ErmittleWert<string>(datensatz, "wksk_ean_bereinigt"),
                                  wksk_mindestbestellmenge = _ErmittleWert<short>(datensatz, "wksk_mindestbestellmenge"),
                                  wksk_gesamtmenge = _ErmittleWert<short>(datensatz, "wksk_gesamtmenge"),
                                  wksk_keine_nachlieferung_bei_teillieferung = _ErmittleWert<bool>(datensatz, "wksk_keine_nachlieferung_bei_teillieferung"),
                                  wksk_bestellbar_von = _ErmittleWert<DateTime?>(datensatz, "wksk_bestellbar_von"),
                                  wksk_bestellbar_bis = _ErmittleWert<DateTime?>(datensatz, "wksk_bestellbar_bis"),
                                  wksk_ek_brutto_gesamt = _ErmittleWert<decimal>(datensatz, "wksk_ek_brutto_gesamt"),
                                  wksk_ek_waer = _ErmittleWert<string>(datensatz, "wksk_ek_waer"),
                                  wksk_anlagedatum = _ErmittleWert<DateTime>(datensatz, "wksk_anlagedatum"),
                                  wksk_lieferbar_von = _ErmittleWert<DateTime?>(datensatz, "wksk_lieferbar_von"),
                                  wksk_lieferbar_bis = _ErmittleWert<DateTime?>(datensatz, "wksk_lieferbar_bis"),
                                  Status = ElementStatus.Original,
                              };

            return element;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wksk element)
        {
           // Binds the four key placeholders that _SqlDelete matches on.
           var parameterliste = new[]
                                     {
		       Abfragen.ErzeugeParameter("@WkskKeyWkat",element.wksk_key_wkat)
		       ,Abfragen.ErzeugeParameter("@WkskKeyWart",element.wksk_key_wart)
		       ,Abfragen.ErzeugeParameter("@WkskKeyWaka",element.wksk_key_waka)
		       ,Abfragen.ErzeugeParameter("@WkskKeyWksk",element.wksk_key_wksk)
	                               };

            return parameterliste;
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Wksk element)
        {
            // Replaces AktuelleFehlermeldungen with the result of a new WkskPruefung for this
            // element.
            AktuelleFehlermeldungen = new WkskPruefung().Pruefe(element);
        }
    }
}
