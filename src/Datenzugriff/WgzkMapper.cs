/*
 * Maps dbo.wgzk rows, each pairing a wgzk_wknd_iln with a wgzk_wgrp_gln, to
 * GlobaleDefinitionen.Wgzk objects through the DatenMapper hooks. Select, update and delete
 * address a row by wgzk_nr, which the key check requires to be positive, and error messages come
 * from WgzkPruefung.
 */
using System.Data;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// <para>Mapper für das Datenbankobjekt Wgzk</para>
    /// </summary>
    public class WgzkMapper : DatenMapper<global::GlobaleDefinitionen.Wgzk>, IWgzkMapper
    {
        #region implementierte Methoden
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT * FROM dbo.wgzk ";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle =
@"SELECT * 
  FROM dbo.wgzk ";

            _SqlSelectEinen =
@"SELECT * 
  FROM dbo.wgzk
 WHERE wgzk_nr = @WgzkNr";

            _SqlDelete =
@"DELETE
  FROM dbo.wgzk
 WHERE wgzk_nr = @WgzkNr";

            // Only the two GLN columns are rewritten; wgzk_nr stays the WHERE key.
            _SqlUpdate =
@" UPDATE dbo.wgzk
   SET wgzk_wknd_iln = @WgzkWkndIln,
       wgzk_wgrp_gln = @WgzkWgrpGln
 WHERE wgzk_nr = @WgzkNr";

            // Only the two GLN columns are inserted. The @WgzkNr value in the save list is used by
            // the update but has no placeholder here, so the number of a new row is not taken from
            // the element.
            _SqlInsert =
@"INSERT dbo.wgzk
  (wgzk_wknd_iln, wgzk_wgrp_gln)
VALUES (@WgzkWkndIln, @WgzkWgrpGln)";

            _SqlDeleteFuerFilter =
@"DELETE 
  FROM dbo.wgzk ";
        }

        protected override void _PruefeSchluesselFelder(global::GlobaleDefinitionen.Wgzk element)
        {
            // A wgzk_nr of 0 or below throws an ArgumentException; for example, 5 passes and 0
            // fails.
            if (element.wgzk_nr <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        public override global::GlobaleDefinitionen.Wgzk ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            global::GlobaleDefinitionen.Wgzk zuLeffernde = new global::GlobaleDefinitionen.Wgzk()
            {
                // wgzk_nr is read as int and the two GLNs as strings, and the object is then
                // marked Geladen.
                wgzk_nr = _ErmittleWert<int>(datensatz, "wgzk_nr"),
                wgzk_wknd_iln = _ErmittleWert<string>(datensatz, "wgzk_wknd_iln"),
                wgzk_wgrp_gln = _ErmittleWert<string>(datensatz, "wgzk_wgrp_gln")
            };
            zuLeffernde.Status = global::GlobaleDefinitionen.ElementStatus.Geladen;
            return zuLeffernde;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(global::GlobaleDefinitionen.Wgzk element)
        {
            // This list is shared by insert and update, and only the update uses @WgzkNr.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@WgzkNr", element.wgzk_nr),
                Abfragen.ErzeugeParameter("@WgzkWkndIln", element.wgzk_wknd_iln),
                Abfragen.ErzeugeParameter("@WgzkWgrpGln", element.wgzk_wgrp_gln)
            };
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(global::GlobaleDefinitionen.Wgzk element)
        {
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@WgzkNr", element.wgzk_nr)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(global::GlobaleDefinitionen.Wgzk element)
        {
            // The result of a new WgzkPruefung replaces the current messages.
            AktuelleFehlermeldungen = new global::GlobaleDefinitionen.WgzkPruefung().Pruefe(element);
        }
        #endregion

    }
}
