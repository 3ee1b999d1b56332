/*
 * Maps rows of table wkpr to Wkpr objects and back for DatenMapper<Wkpr>. Every single-row
 * statement is keyed on the four columns wkpr_key_wart, wkpr_key_wkat, wkpr_key_waka and
 * wkpr_key_wkpr. Saving goes through an override of Speichere, which turns an element flagged
 * SollGeloeschtWerden into a delete before the base save can run. On insert and update, the column
 * wkpr_ean_bereinigt is filled from wkpr_ean via EntferneFuehrendeNullen, not from the element's
 * own wkpr_ean_bereinigt value.
 */
using System.Data;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;


namespace ElvoNex.Datenzugriff
{
    public class WkprMapper : DatenMapper<Wkpr>, IWkprMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT * FROM dbo.wkpr ";
        }

        public override void Speichere(ServerParameter serverParameter, Wkpr element)
        {
            // A flagged element goes to Loesche and the method returns at once, so base.Speichere
            // never sees it.
            if (element.SollGeloeschtWerden)
            {
                Loesche(serverParameter, element);
                return;
            }

            base.Speichere(serverParameter, element);
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wkpr element)
        {
            // Shared by insert and update. @WkprEanBereinigt is recomputed from wkpr_ean on every
            // save, so a value set on wkpr_ean_bereinigt in memory is never written. @WkprKeyWkpr
            // is bound for the WHERE clause of the update.
            var parameterliste = new[]
                                     {
		       Abfragen.ErzeugeParameter("@WkprKeyWart",element.wkpr_key_wart)
		       ,Abfragen.ErzeugeParameter("@WkprKeyWkat",element.wkpr_key_wkat)
		       ,Abfragen.ErzeugeParameter("@WkprKeyWaka",element.wkpr_key_waka)
		       ,Abfragen.ErzeugeParameter("@WkprKeyWkpr",element.wkpr_key_wkpr)
		       ,Abfragen.ErzeugeParameter("@WkprEan",element.wkpr_ean)
		       ,Abfragen.ErzeugeParameter("@WkprEanBereinigt",element.wkpr_ean.EntferneFuehrendeNullen())
		       ,Abfragen.ErzeugeParameter("@WkprEkWaer",element.wkpr_ek_waer)
		       ,Abfragen.ErzeugeParameter("@WkprEkBrutto",element.wkpr_ek_brutto)
		       ,Abfragen.ErzeugeParameter("@WkprVkWaer",element.wkpr_vk_waer)
		       ,Abfragen.ErzeugeParameter("@WkprVkSoll",element.wkpr_vk_soll)
		       ,Abfragen.ErzeugeParameter("@WkprMwstProz",element.wkpr_mwst_proz)
		       ,Abfragen.ErzeugeParameter("@WkprMwstKz",element.wkpr_mwst_kz)
	                               };

            return parameterliste;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.wkpr ";
            
            // A row is found only when all four key columns match.
            _SqlSelectEinen = @"SELECT * FROM dbo.wkpr WHERE wkpr_key_wart = @WkprKeyWart
   AND wkpr_key_wkat = @WkprKeyWkat
   AND wkpr_key_waka = @WkprKeyWaka
   AND wkpr_key_wkpr = @WkprKeyWkpr";
            
            _SqlDelete = @"DELETE FROM dbo.wkpr WHERE wkpr_key_wart = @WkprKeyWart
   AND wkpr_key_wkat = @WkprKeyWkat
   AND wkpr_key_waka = @WkprKeyWaka
   AND wkpr_key_wkpr = @WkprKeyWkpr";
            
            _SqlUpdate = @" UPDATE dbo.wkpr
    SET wkpr_ean = @WkprEan,
        wkpr_ean_bereinigt = @WkprEanBereinigt,
        wkpr_ek_waer = @WkprEkWaer,
        wkpr_ek_brutto = @WkprEkBrutto,
        wkpr_vk_waer = @WkprVkWaer,
        wkpr_vk_soll = @WkprVkSoll,
        wkpr_mwst_proz = @WkprMwstProz,
        wkpr_mwst_kz = @WkprMwstKz
WHERE wkpr_key_wart = @WkprKeyWart
   AND wkpr_key_wkat = @WkprKeyWkat
   AND wkpr_key_waka = @WkprKeyWaka
   AND wkpr_key_wkpr = @WkprKeyWkpr";
            
            // The insert names only three key columns, so wkpr_key_wkpr gets no value from this
            // statement. Select, update and delete still match on it.
            _SqlInsert = @"INSERT dbo.wkpr
 (wkpr_key_wart, wkpr_key_wkat, wkpr_key_waka,
   wkpr_ean, wkpr_ek_waer, wkpr_ek_brutto, wkpr_vk_waer,
   wkpr_vk_soll, wkpr_mwst_proz, wkpr_mwst_kz, wkpr_ean_bereinigt)
VALUES
(@WkprKeyWart, @WkprKeyWkat, @WkprKeyWaka,
   @WkprEan, @WkprEkWaer, @WkprEkBrutto, @WkprVkWaer,
   @WkprVkSoll, @WkprMwstProz, @WkprMwstKz, @WkprEanBereinigt)";
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.wkpr ";
        }

        /// <summary>
        /// Performs no key check, so key values of any kind, zero included, reach the statements
        /// unchanged.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Wkpr element)
        {
        }

        public override Wkpr ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // ek_brutto, vk_soll, mwst_proz and mwst_kz are read as nullable types, so a database
            // null stays null instead of becoming 0. wkpr_ean_bereinigt is read back exactly as
            // stored.
            var element = new Wkpr
                              {
                                  wkpr_key_wart = _ErmittleWert<int>(datensatz, "wkpr_key_wart"),
                                  wkpr_key_wkat = _ErmittleWert<int>(datensatz, "wkpr_key_wkat"),
                                  wkpr_key_waka = _ErmittleWert<int>(datensatz, "wkpr_key_waka"),
                                  wkpr_key_wkpr = _ErmittleWert<int>(datensatz, "wkpr_key_wkpr"),
                                  wkpr_ean = _ErmittleWert<string>(datensatz, "wkpr_ean"),
                                  wkpr_ean_bereinigt = _ErmittleWert<string>(datensatz, "wkpr_ean_bereinigt"),
                                  wkpr_ek_waer = _ErmittleWert<string>(datensatz, "wkpr_ek_waer"),
                                  wkpr_ek_brutto = _ErmittleWert<decimal?>(datensatz, "wkpr_ek_brutto"),
                                  wkpr_vk_waer = _ErmittleWert<string>(datensatz, "wkpr_vk_waer"),
                                  wkpr_vk_soll = _ErmittleWert<decimal?>(datensatz, "wkpr_vk_soll"),
                                  wkpr_mwst_proz = _ErmittleWert<decimal?>(datensatz, "wkpr_mwst_proz"),
                                  wkpr_mwst_kz = _ErmittleWert<byte?>(datensatz, "wkpr_mwst_kz"),
                                  Status = ElementStatus.Original
                              };

            return element;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wkpr element)
        {
           // Binds exactly the four key placeholders that _SqlDelete matches on.
           var parameterliste = new[]
                                     {
		       Abfragen.ErzeugeParameter("@WkprKeyWart",element.wkpr_key_wart)
		       ,Abfragen.ErzeugeParameter("@WkprKeyWkat",element.wkpr_key_wkat)
		       ,Abfragen.ErzeugeParameter("@WkprKeyWaka",element.wkpr_key_waka)
		       ,Abfragen.ErzeugeParameter("@WkprKeyWkpr",element.wkpr_key_wkpr)
	                               };

            return parameterliste;
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Wkpr element)
        {
            // Replaces AktuelleFehlermeldungen with the result of a new WkprPruefung for this
            // element.
            AktuelleFehlermeldungen = new WkprPruefung().Pruefe(element);
        }
    }
}
