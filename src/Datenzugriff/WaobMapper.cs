/*
 * Maps rows of dbo.waob, which hold text data keyed by waob_selviro_artnr alone, to Waob objects
 * and back. Select, delete and update find a row through the single @WaobSelviroArtnr parameter,
 * which both parameter builders supply. The save list also carries the three text columns and the
 * edit date.
 */
using System;
using System.Data;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Stellt alle Methoden für die Arbeit mit freien FDB-Textabbildungsdaten bereit.
    /// </summary>
    public class WaobMapper : DatenMapper<Waob>, IWaobMapper
    {
        /// <summary>
        /// Mit Hilfe der Methode werden Datenbankspezifische SQL-Statements zusätzlich definiert.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT * FROM dbo.waob ";
        }

        /// <summary>
        /// Initialisiert die von der jeweiligen Ableitung der <see cref="DatenMapper{TDatenObjekt}"/>-Klasse abhängigen SQL-Statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.waob";

            // Only the article number filters here, as it does in delete and update.
            _SqlSelectEinen = @"SELECT * FROM dbo.waob WHERE waob_selviro_artnr = @WaobSelviroArtnr";

            _SqlDelete = @"DELETE FROM dbo.waob WHERE waob_selviro_artnr = @WaobSelviroArtnr";

            // The key column is not in SET, so an update changes the text columns and edit date of
            // the row whose article number matches.
            _SqlUpdate = @"UPDATE dbo.waob " +
                         "  SET waob_grunddatentext = @WaobGrunddatentext, " +
                         "      waob_warnhinweise = @WaobWarnhinweise, " +
                         "      waob_text = @WaobText, " +
                         "      waob_editdat = @WaobEditdat" +
                         " WHERE waob_selviro_artnr = @WaobSelviroArtnr";

            _SqlInsert = @"INSERT dbo.waob (waob_selviro_artnr, waob_grunddatentext, waob_warnhinweise, waob_text, waob_editdat) " +
                         "VALUES (@WaobSelviroArtnr, @WaobGrunddatentext, @WaobWarnhinweise, @WaobText, @WaobEditdat)";

            // WHERE 1=1 is always true, so this statement alone matches every row, and any
            // condition added after it has to begin with AND.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.waob WHERE 1=1 ";
        }

        /// <summary>
        /// Prüft, ob das übergebene Element über die relevanten Schlüsselfelder verfügt.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Waob element)
        {
        }

        /// <summary>
        /// Erzeugt aus dem übergebenen Datensatz ein Datenobjekt.
        /// </summary>
        public override Waob ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Waob result = new Waob();
            // The column names read here must match those returned by SELECT * on dbo.waob.
            result.waob_selviro_artnr = _ErmittleWert<String>(datensatz, "waob_selviro_artnr");
            result.waob_grunddatentext = _ErmittleWert<String>(datensatz, "waob_grunddatentext");
            result.waob_warnhinweise = _ErmittleWert<String>(datensatz, "waob_warnhinweise");
            result.waob_text = _ErmittleWert<String>(datensatz, "waob_text");
            // The edit date is read as a DateTime, not as a nullable value.
            result.waob_editdat = _ErmittleWert<DateTime>(datensatz, "waob_editdat");

            result.Status = ElementStatus.Gelesen;

            return result;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Waob element)
        {
            // Only the key parameter is sent, matching the single placeholder in _SqlDelete.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@WaobSelviroArtnr", element.waob_selviro_artnr)
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Waob element)
        {
            // These five names cover every placeholder in both _SqlInsert and _SqlUpdate; the edit
            // date is passed as it is stored on the element and is not set here.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@WaobSelviroArtnr", element.waob_selviro_artnr),
                       Abfragen.ErzeugeParameter("@WaobGrunddatentext", element.waob_grunddatentext),
                       Abfragen.ErzeugeParameter("@WaobWarnhinweise", element.waob_warnhinweise),
                       Abfragen.ErzeugeParameter("@WaobText", element.waob_text),
                       Abfragen.ErzeugeParameter("@WaobEditdat", element.waob_editdat)
                   };
        }
    }
}
