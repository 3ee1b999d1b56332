/*
 * Maps dbo.wkli rows, which link a wkli_kund_gln and a wkli_lief_gln with a wkli_ecc flag, to
 * GlobaleDefinitionen.Wkli objects through the DatenMapper hooks. There is no numeric key: select,
 * update and delete identify a row by all three columns together. The same three-value list serves
 * both saving and deleting, and messages come from WkliPruefung.
 */
using System.Data;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// <para>Mapper für das Datenbankobjekt Wkli</para>
    /// </summary>
    public class WkliMapper : DatenMapper<global::GlobaleDefinitionen.Wkli>, IWkliMapper
    {
        #region implementierte Methoden
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT * FROM dbo.wkli ";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle =
@"SELECT * 
  FROM dbo.wkli ";

            // All three columns form the lookup, so the same two GLNs with wkli_ecc true and with
            // wkli_ecc false are two different rows.
            _SqlSelectEinen =
@"SELECT * 
  FROM wkli
 WHERE wkli_kund_gln = @WkliKundGln
   AND wkli_lief_gln = @WkliLiefGln
   AND wkli_ecc = @WkliEcc";

            _SqlDelete =
@"DELETE 
  FROM wkli
 WHERE wkli_kund_gln = @WkliKundGln
   AND wkli_lief_gln = @WkliLiefGln
   AND wkli_ecc = @WkliEcc";

            _SqlUpdate =
@" UPDATE wkli
    SET wkli_ecc = @WkliEcc
 WHERE wkli_kund_gln = @WkliKundGln
   AND wkli_lief_gln = @WkliLiefGln
   AND wkli_ecc = @WkliEcc";

            _SqlInsert =
@"INSERT wkli
  (wkli_kund_gln, wkli_lief_gln, wkli_ecc)
VALUES (@WkliKundGln, @WkliLiefGln, @WkliEcc)";

            _SqlDeleteFuerFilter =
@"DELETE 
  FROM wkli ";
        }

        protected override void _PruefeSchluesselFelder(global::GlobaleDefinitionen.Wkli element)
        {
            // wkli_ecc is a bool with no empty value, so only the two GLN strings are checked. A
            // null, empty or whitespace-only value in either throws an ArgumentException; for
            // example, " " as wkli_lief_gln fails.
            if (string.IsNullOrWhiteSpace(element.wkli_kund_gln) ||
                string.IsNullOrWhiteSpace(element.wkli_lief_gln))
            {
                throw new System.ArgumentException();
            }
        }

        public override global::GlobaleDefinitionen.Wkli ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Both GLNs are read as strings and wkli_ecc as bool before the object is marked
            // Geladen.
            global::GlobaleDefinitionen.Wkli zuLeffernde = new global::GlobaleDefinitionen.Wkli()
            {
                wkli_kund_gln = _ErmittleWert<string>(datensatz, "wkli_kund_gln"),
                wkli_lief_gln = _ErmittleWert<string>(datensatz, "wkli_lief_gln"),
                wkli_ecc = _ErmittleWert<bool>(datensatz, "wkli_ecc")
            };
            zuLeffernde.Status = global::GlobaleDefinitionen.ElementStatus.Geladen;
            return zuLeffernde;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(global::GlobaleDefinitionen.Wkli element)
        {
            // These three names fill the placeholders of the insert, the update, the single select
            // and the delete alike.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@WkliKundGln", element.wkli_kund_gln),
                Abfragen.ErzeugeParameter("@WkliLiefGln", element.wkli_lief_gln),
                Abfragen.ErzeugeParameter("@WkliEcc", element.wkli_ecc)
            };
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(global::GlobaleDefinitionen.Wkli element)
        {
            // Deletion needs all three values, since _SqlDelete matches on each of them.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@WkliKundGln", element.wkli_kund_gln),
                Abfragen.ErzeugeParameter("@WkliLiefGln", element.wkli_lief_gln),
                Abfragen.ErzeugeParameter("@WkliEcc", element.wkli_ecc)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(global::GlobaleDefinitionen.Wkli element)
        {
            // Replaces the current messages with the result of a new WkliPruefung.
            AktuelleFehlermeldungen = new global::GlobaleDefinitionen.WkliPruefung().Pruefe(element);
        }
        #endregion

    }
}
