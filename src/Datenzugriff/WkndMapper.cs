/*
 * Maps rows of the wknd table to Wknd objects and back by supplying the SQL text and parameter
 * lists that the DatenMapper base class works with. Select, update and delete are keyed on
 * wknd_iln, and _PruefeSchluesselFelder rejects a blank key. Each record read becomes a Wknd
 * marked Original. HoleEccKunden runs an extra grouped query that adds each customer's latest ekat
 * change date, and _SetzeAktuelleFehlermeldungenFuer attaches WkndPruefung results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;


namespace ElvoNex.Datenzugriff
{
    public class WkndMapper : DatenMapper<Wknd>, IWkndMapper
    {
        /// <summary>
        /// Holds null until _DefiniereZusaetzlicheSqlStatements assigns it, so HoleEccKunden needs
        /// that method to have run first.
        /// </summary>
        protected string _SqlSelectHoleKundenFuerEccAbruf;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT * FROM dbo.wknd ";
            // Only customers with wknd_darf = 1, wknd_ecc = 1 and a non-empty token qualify. The
            // LEFT JOIN keeps customers without any ekat row, and for them ekat_ecc_lastchgdate
            // comes back NULL.
            _SqlSelectHoleKundenFuerEccAbruf = @"
SELECT wknd.wknd_iln, wknd.wknd_nr, wknd.wknd_kurz, wknd.wknd_land, wknd.wknd_token, MAX(ekat.ekat_ecc_lastchgdate) AS ekat_ecc_lastchgdate
 FROM dbo.wknd
  LEFT JOIN dbo.ekat
    ON ekat.ekat_kunden_nr = wknd.wknd_nr
 WHERE wknd_darf = 1
  AND wknd_ecc = 1
  AND wknd_token IS NOT NULL
  AND wknd_token != ''
 GROUP BY wknd.wknd_iln, wknd.wknd_nr, wknd.wknd_kurz, wknd.wknd_land, wknd.wknd_token";
        }

        public IList<Wknd> HoleEccKunden(ServerParameter serverParameter)
        {
            // The GROUP BY collapses several ekat rows per customer into one row, so each
            // qualifying customer appears once, carrying only the newest change date.
            return _FuehreSqlStatementAus(serverParameter, _SqlSelectHoleKundenFuerEccAbruf);
        }

        /// <summary>
        /// Each object built here gets Status Original, so a freshly loaded row counts as
        /// unchanged. ekat_ecc_lastchgdate is read as DateTime? because the LEFT JOIN in the ECC
        /// query yields NULL for customers with no ekat row.
        /// </summary>
        public override Wknd ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Wknd
                              {
                                  wknd_iln = _ErmittleWert<string>(datensatz, "wknd_iln"),
                                  wknd_nr = _ErmittleWert<string>(datensatz, "wknd_nr"),
                                  wknd_kurz = _ErmittleWert<string>(datensatz, "wknd_kurz"),
                                  wknd_darf = _ErmittleWert<bool>(datensatz, "wknd_darf"),
                                  wknd_typ = _ErmittleWert<byte>(datensatz, "wknd_typ"),
                                  wknd_land = _ErmittleWert<string>(datensatz, "wknd_land"),
                                  wknd_mitg = _ErmittleWert<string>(datensatz, "wknd_mitg"),
                                  wknd_ecc = _ErmittleWert<bool>(datensatz, "wknd_ecc"),
                                  wknd_IstSabu = _ErmittleWert<bool>(datensatz, "wknd_IstSabu"),
                                  wknd_Bte = _ErmittleWert<bool>(datensatz, "wknd_Bte"),
                                  wknd_token = _ErmittleWert<string>(datensatz, "wknd_token"),

                                  ekat_ecc_lastchgdate =
                                      _ErmittleWert<DateTime?>(datensatz, "ekat_ecc_lastchgdate"),

                                  Status = ElementStatus.Original
                              };

            return element;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.wknd ";
            
            // Lookup, update and delete all match on wknd_iln alone, the field that
            // _PruefeSchluesselFelder requires.
            _SqlSelectEinen = @"SELECT * FROM wknd WHERE wknd_iln = @WkndIln";
            
            _SqlDelete = @"DELETE FROM wknd WHERE wknd_iln = @WkndIln";
            
            _SqlUpdate = @" UPDATE wknd
    SET wknd_nr = @WkndNr,
        wknd_kurz = @WkndKurz,
        wknd_darf = @WkndDarf,
        wknd_typ = @WkndTyp,
        wknd_land = @WkndLand,
        wknd_mitg = @WkndMitg,
        wknd_ecc = @WkndEcc,
        wknd_IstSabu = @WkndIstSabu,
        wknd_Bte = @WkndBte,
        wknd_token = @WkndToken
WHERE wknd_iln = @WkndIln";
            
            // The insert writes @WkndToken into wknd_token, as the update does.
            _SqlInsert = @"INSERT wknd
 (wknd_iln, wknd_nr, wknd_kurz, wknd_darf,
   wknd_typ, wknd_land, wknd_mitg,
   wknd_ecc, wknd_IstSabu, wknd_Bte, wknd_token)
VALUES
(@WkndIln, @WkndNr, @WkndKurz, @WkndDarf,
   @WkndTyp, @WkndLand, @WkndMitg,
   @WkndEcc, @WkndIstSabu, @WkndBte, @WkndToken)";
            // This statement has no WHERE clause of its own, so executed unchanged it removes
            // every wknd row.
            _SqlDeleteFuerFilter = @"DELETE FROM wknd ";
        }

        protected override void _PruefeSchluesselFelder(Wknd element)
        {
            // Null, empty and whitespace-only keys such as "  " all fail here, and the
            // ArgumentException carries no message.
            if (string.IsNullOrWhiteSpace(element.wknd_iln))
            {
                throw new ArgumentException();
            }
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wknd element)
        {
            // One array serves both _SqlUpdate and _SqlInsert, so its eleven names must match the
            // placeholders in each. ekat_ecc_lastchgdate is never written back.
            var parameterliste = new[]
                                     {
		       Abfragen.ErzeugeParameter("@WkndIln",element.wknd_iln)
		       ,Abfragen.ErzeugeParameter("@WkndNr",element.wknd_nr)
		       ,Abfragen.ErzeugeParameter("@WkndKurz",element.wknd_kurz)
		       ,Abfragen.ErzeugeParameter("@WkndDarf",element.wknd_darf)
		       ,Abfragen.ErzeugeParameter("@WkndTyp",element.wknd_typ)
		       ,Abfragen.ErzeugeParameter("@WkndLand",element.wknd_land)
		       ,Abfragen.ErzeugeParameter("@WkndMitg",element.wknd_mitg)
		       ,Abfragen.ErzeugeParameter("@WkndEcc",element.wknd_ecc)
		       ,Abfragen.ErzeugeParameter("@WkndIstSabu",element.wknd_IstSabu)
		       ,Abfragen.ErzeugeParameter("@WkndBte",element.wknd_Bte)
		       ,Abfragen.ErzeugeParameter("@WkndToken",element.wknd_token)
	                               };

            return parameterliste;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wknd element)
        {
           // Only the key is passed, because _SqlDelete references nothing but @WkndIln.
           var parameterliste = new[]
                                     {
		       Abfragen.ErzeugeParameter("@WkndIln",element.wknd_iln)
	                               };

            return parameterliste;
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Wknd element)
        {
            // Assigning the result replaces any earlier messages rather than adding to them.
            AktuelleFehlermeldungen = new WkndPruefung().Pruefe(element);
        }
    }
}
