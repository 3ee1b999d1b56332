/*
 * Maps rows of table wksp to Wksp objects and back for DatenMapper<Wksp>. It uses a five-column
 * key: four columns with the same names as the wksk key, plus wksp_key_wksp. Select, update and
 * delete match on all five, and the insert supplies all five. The save parameter list is reused
 * for both insert and update, while delete binds only the keys. Unlike the wkpr and wksk mappers
 * there is no cleaned EAN column, so wksp_ean is stored as given.
 */
using System;
using System.Data;
using GlobaleDefinitionen;


namespace ElvoNex.Datenzugriff
{
    public class WkspMapper : DatenMapper<Wksp>, IWkspMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT * FROM dbo.wksp ";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.wksp ";
            
            // A row is found only when all five key columns match.
            _SqlSelectEinen = @"SELECT * FROM dbo.wksp WHERE wksp_key_wkat = @WkspKeyWkat
   AND wksp_key_wart = @WkspKeyWart
   AND wksp_key_waka = @WkspKeyWaka
   AND wksp_key_wksk = @WkspKeyWksk
   AND wksp_key_wksp = @WkspKeyWksp";
            
            _SqlDelete = @"DELETE FROM dbo.wksp WHERE wksp_key_wkat = @WkspKeyWkat
   AND wksp_key_wart = @WkspKeyWart
   AND wksp_key_waka = @WkspKeyWaka
   AND wksp_key_wksk = @WkspKeyWksk
   AND wksp_key_wksp = @WkspKeyWksp";
            
            // Every non-key column, wksp_anlagedatum included, is replaced with the element's
            // value; an update never changes the key columns.
            _SqlUpdate = @" UPDATE dbo.wksp
    SET wksp_ean = @WkspEan,
        wksp_menge = @WkspMenge,
        wksp_ek_brutto = @WkspEkBrutto,
        wksp_ek_waer = @WkspEkWaer,
        wksp_anlagedatum = @WkspAnlagedatum
WHERE wksp_key_wkat = @WkspKeyWkat
   AND wksp_key_wart = @WkspKeyWart
   AND wksp_key_waka = @WkspKeyWaka
   AND wksp_key_wksk = @WkspKeyWksk
   AND wksp_key_wksp = @WkspKeyWksp";
            
            _SqlInsert = @"INSERT dbo.wksp
 (wksp_key_wkat, wksp_key_wart, wksp_key_waka, wksp_key_wksk,
   wksp_key_wksp, wksp_ean, wksp_menge, wksp_ek_brutto,
   wksp_ek_waer, wksp_anlagedatum)
VALUES
(@WkspKeyWkat, @WkspKeyWart, @WkspKeyWaka, @WkspKeyWksk,
   @WkspKeyWksp, @WkspEan, @WkspMenge, @WkspEkBrutto,
   @WkspEkWaer, @WkspAnlagedatum)";
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.wksp ";
        }

        /// <summary>
        /// No key check is done, so default zero keys reach the statements unchanged.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Wksp element)
        {
        }

        public override Wksp ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // wksp_menge is an int and wksp_ek_brutto a non-nullable decimal, unlike the short
            // quantities of wksk and the nullable prices of wkpr. wksp_anlagedatum is a plain
            // DateTime.
            var element = new Wksp
                              {
                                  wksp_key_wkat = _ErmittleWert<int>(datensatz, "wksp_key_wkat"),
                                  wksp_key_wart = _ErmittleWert<int>(datensatz, "wksp_key_wart"),
                                  wksp_key_waka = _ErmittleWert<int>(datensatz, "wksp_key_waka"),
                                  wksp_key_wksk = _ErmittleWert<int>(datensatz, "wksp_key_wksk"),
                                  wksp_key_wksp = _ErmittleWert<int>(datensatz, "wksp_key_wksp"),
                                  wksp_ean = _ErmittleWert<string>(datensatz, "wksp_ean"),
                                  wksp_menge = _ErmittleWert<int>(datensatz, "wksp_menge"),
                                  wksp_ek_brutto = _ErmittleWert<decimal>(datensatz, "wksp_ek_brutto"),
                                  wksp_ek_waer = _ErmittleWert<string>(datensatz, "wksp_ek_waer"),
                                  wksp_anlagedatum = _ErmittleWert<DateTime>(datensatz, "wksp_anlagedatum"),
                                  Status = ElementStatus.Original,
                              };

            return element;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wksp element)
        {
            // Names here must match placeholders in both _SqlInsert and _SqlUpdate. The update
            // uses the five key placeholders only in its WHERE clause.
            var parameterliste = new[]
                                     {
		       Abfragen.ErzeugeParameter("@WkspKeyWkat",element.wksp_key_wkat)
		       ,Abfragen.ErzeugeParameter("@WkspKeyWart",element.wksp_key_wart)
		       ,Abfragen.ErzeugeParameter("@WkspKeyWaka",element.wksp_key_waka)
		       ,Abfragen.ErzeugeParameter("@WkspKeyWksk",element.wksp_key_wksk)
		       ,Abfragen.ErzeugeParameter("@WkspKeyWksp",element.wksp_key_wksp)
		       ,Abfragen.ErzeugeParameter("@WkspEan",element.wksp_ean)
		       ,Abfragen.ErzeugeParameter("@WkspMenge",element.wksp_menge)
		       ,Abfragen.ErzeugeParameter("@WkspEkBrutto",element.wksp_ek_brutto)
		       ,Abfragen.ErzeugeParameter("@WkspEkWaer",element.wksp_ek_waer)
		       ,Abfragen.ErzeugeParameter("@WkspAnlagedatum",element.wksp_anlagedatum)
	                               };

            return parameterliste;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wksp element)
        {
           // Binds the five key placeholders of _SqlDelete.
           var parameterliste = new[]
                                     {
		       Abfragen.ErzeugeParameter("@WkspKeyWkat",element.wksp_key_wkat)
		       ,Abfragen.ErzeugeParameter("@WkspKeyWart",element.wksp_key_wart)
		       ,Abfragen.ErzeugeParameter("@WkspKeyWaka",element.wksp_key_waka)
		       ,Abfragen.ErzeugeParameter("@WkspKeyWksk",element.wksp_key_wksk)
		       ,Abfragen.ErzeugeParameter("@WkspKeyWksp",element.wksp_key_wksp)
	                               };

            return parameterliste;
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Wksp element)
        {
            // Replaces AktuelleFehlermeldungen with the result of a new WkspPruefung for this
            // element.
            AktuelleFehlermeldungen = new WkspPruefung().Pruefe(element);
        }
    }
}
