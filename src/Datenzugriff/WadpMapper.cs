/*
 * Maps rows of dbo.wadp to Wadp objects and back, using a composite key of wadp_key_wkat,
 * wadp_key_waka and wadp_ean_komponente. The generated statements find a row by all three columns,
 * and both parameter builders supply exactly those three named values, so the statements and the
 * parameter lists must stay in step. Validation messages come from a new WadpPruefung for each
 * element.
 */
using System;
using System.Data;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Stellt alle Methoden für die Arbeit mit den Eigenschaften eines Datenblatts bereit.
    /// </summary>
    public class WadpMapper : DatenMapper<Wadp>, IWadpMapper
    {
        /// <summary>
        /// Mit Hilfe der Methode werden Datenbankspezifische SQL-Statements zusätzlich definiert.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns the same unfiltered rows as the full select.
            _SqlSelectKurzliste = "SELECT * FROM dbo.wadp ";
        }

        /// <summary>
        /// Initialisiert die von der jeweiligen Ableitung der <see cref="DatenMapper{TDatenObjekt}"/>-Klasse abhängigen SQL-Statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.wadp ";

            // A row is identified only when all three key columns match; the same three-way
            // condition is repeated in the delete and update statements.
            _SqlSelectEinen = @"SELECT * FROM dbo.wadp"
                              + " WHERE wadp_key_wkat = @WadpKeyWkat"
                              + "   AND wadp_key_waka = @WadpKeyWaka"
                              + "   AND wadp_ean_komponente = @WadpEanKomponente";

            _SqlDelete = @"DELETE FROM dbo.wadp"
                         + " WHERE wadp_key_wkat = @WadpKeyWkat"
                         + "   AND wadp_key_waka = @WadpKeyWaka"
                         + "   AND wadp_ean_komponente = @WadpEanKomponente";

            // SET and WHERE share the same three parameters, so the columns set are exactly those
            // the WHERE clause already matches.
            _SqlUpdate = @" UPDATE dbo.wadp"
                         + "  SET wadp_key_wkat = @WadpKeyWkat,"
                         + "      wadp_key_waka = @WadpKeyWaka,"
                         + "      wadp_ean_komponente = @WadpEanKomponente"
                         + " WHERE wadp_key_wkat = @WadpKeyWkat"
                         + "   AND wadp_key_waka = @WadpKeyWaka"
                         + "   AND wadp_ean_komponente = @WadpEanKomponente";

            _SqlInsert = @"INSERT dbo.wadp (wadp_key_wkat, wadp_key_waka, wadp_ean_komponente) VALUES (@WadpKeyWkat, @WadpKeyWaka, @WadpEanKomponente)";
            // Without a WHERE clause, this statement as written covers the whole table.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.wadp ";
        }

        /// <summary>
        /// Prüft, ob das übergebene Element über die relevanten Schlüsselfelder verfügt.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Wadp element)
        {
            // Only the EAN component is checked: null, empty or whitespace such as " " throws,
            // while the two integer keys are accepted at any value, including 0.
            if (String.IsNullOrWhiteSpace(element.wadp_ean_komponente))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt aus dem übergebenen Datensatz ein Datenobjekt.
        /// </summary>
        public override Wadp ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Wadp result = new Wadp();
            // Values are read by column name, so the SELECT * statements must return these exact
            // column names.
            result.wadp_key_wkat = _ErmittleWert<Int32>(datensatz, "wadp_key_wkat");
            result.wadp_key_waka = _ErmittleWert<Int32>(datensatz, "wadp_key_waka");
            result.wadp_ean_komponente = _ErmittleWert<String>(datensatz, "wadp_ean_komponente");

            result.Status = ElementStatus.Gelesen;

            return result;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wadp element)
        {
            // The parameter names match the placeholders of both _SqlInsert and _SqlUpdate, so
            // this list fits either statement.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@WadpKeyWkat", element.wadp_key_wkat),
                       Abfragen.ErzeugeParameter("@WadpKeyWaka", element.wadp_key_waka),
                       Abfragen.ErzeugeParameter("@WadpEanKomponente", element.wadp_ean_komponente)
                   };
        }
        /// <summary>
        /// Deletion needs the full three-part key, because _SqlDelete filters on all three columns.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wadp element)
        {
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@WadpKeyWkat", element.wadp_key_wkat),
                       Abfragen.ErzeugeParameter("@WadpKeyWaka", element.wadp_key_waka),
                       Abfragen.ErzeugeParameter("@WadpEanKomponente", element.wadp_ean_komponente)
                   };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Wadp element)
        {
            // Each call builds a new WadpPruefung and replaces any earlier messages with the
            // result for this element.
            AktuelleFehlermeldungen = (new WadpPruefung()).Pruefe(element);
        }
    }
}
