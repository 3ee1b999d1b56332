using System;
using System.Data;
using GlobaleDefinitionen;


namespace ElvoNex.Datenzugriff
{
    //======================================================================
    /// <remarks>
    /// Codegenerator
    /// Datei: "WarmMapper.cs"
    /// Datum: 24.07.2019 01:35:14
    /// </remarks>
    //======================================================================
    public class WarmMapper:DatenMapper<Warm>, IWarmMapper
    {
        //------------------------------------------------------------------
        // statische Konstruktoren
        //------------------------------------------------------------------
        /// <summary>
        /// Konstruktor zur Klasse, spezifiziert die SQL-Anweisungen, welche für den jeweiligen Vorgang auszuführen sind
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
			// zum Holen einer Kurzliste
            this._SqlSelectKurzliste = @"SELECT * FROM dbo.warm ";
        }


        /// <summary>
        /// Konstruktor zur Klasse, spezifiziert die SQL-Anweisungen, welche für den jeweiligen Vorgang auszuführen sind
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
			// zum Holen aller Datensätze ohne filter
            this._SqlSelectAlle = @"SELECT * FROM dbo.warm ";

			// zum Holen eines einzelnen Datensatzes
			this._SqlSelectEinen = @"SELECT * FROM dbo.warm WHERE warm_key_wart = @WarmKeyWart";

			// zum Löschen eines Datensatzes
			this._SqlDelete = @"DELETE FROM dbo.warm WHERE warm_key_wart = @WarmKeyWart";

			// zum Ändern eines Datensatzes
			this._SqlUpdate = @" UPDATE dbo.warm
    SET warm_absatz = @WarmAbsatz,
        warm_branche = @WarmBranche,
        warm_erlebnis = @WarmErlebnis,
        warm_form = @WarmForm,
        warm_futter = @WarmFutter,
        warm_lagerplatz = @WarmLagerplatz,
        warm_memo = @WarmMemo,
        warm_sohle = @WarmSohle
WHERE warm_key_wart = @WarmKeyWart";
            
			// zum Einfügen neuer Datensätze
			this._SqlInsert = @"INSERT dbo.warm (warm_key_wart, warm_absatz, warm_branche, warm_erlebnis, 
  warm_form, warm_futter, warm_lagerplatz, warm_memo, 
  warm_sohle) VALUES (@WarmKeyWart, @WarmAbsatz, @WarmBranche, @WarmErlebnis, 
  @WarmForm, @WarmFutter, @WarmLagerplatz, @WarmMemo, 
  @WarmSohle)";

			// zum Löschen anhand eines Filter
			this._SqlDeleteFuerFilter = @"DELETE FROM dbo.warm ";
        }


        //------------------------------------------------------------------
        // Baumethoden
        //------------------------------------------------------------------


        //------------------------------------------------------------------
        // Fabrikmethoden
        //------------------------------------------------------------------
        /// <summary>
        /// Erstellt anhand des übergebenen Datenreader einen neues Datenobjekt
        /// </summary>
        /// <param name="Datensatz">Datensatz aus der DB</param>
        /// <returns>Neues "Warm" Datenobjekt</returns>
        //+++ Verändern erlaubt, entfernen Sie diese Zeile aber, sonst wird bei einer Neugenerierung der Code überschrieben
        public override Warm ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Builds a Warm from one row of a SELECT on dbo.warm. Each column is read by name, so
            // the order of the statements below does not matter, but every column named here must
            // be in the result set.
            Warm Datenobjekt = new Warm();

            // The key column is read as a non-nullable Int32. It is the only value that ties this
            // object back to its row in the update and delete statements.
            Datenobjekt.warm_key_wart = _ErmittleWert<System.Int32>(datensatz, "warm_key_wart");
            // The text columns are all read as String. The type argument given to _ErmittleWert
            // has to match how the column is typed for the property it fills.
            Datenobjekt.warm_absatz = _ErmittleWert<System.String>(datensatz, "warm_absatz");
            Datenobjekt.warm_branche = _ErmittleWert<System.String>(datensatz, "warm_branche");
            Datenobjekt.warm_erlebnis = _ErmittleWert<System.String>(datensatz, "warm_erlebnis");
            Datenobjekt.warm_form = _ErmittleWert<System.String>(datensatz, "warm_form");
            Datenobjekt.warm_futter = _ErmittleWert<System.String>(datensatz, "warm_futter");
            Datenobjekt.warm_lagerplatz = _ErmittleWert<System.String>(datensatz, "warm_lagerplatz");
            Datenobjekt.warm_memo = _ErmittleWert<System.String>(datensatz, "warm_memo");
            Datenobjekt.warm_sohle = _ErmittleWert<System.String>(datensatz, "warm_sohle");
            // The status is set last so the assignments above are not taken as user edits. A
            // freshly read object counts as loaded, not new or changed.
            Datenobjekt.Status = ElementStatus.Geladen;

            // The caller gets a new instance for every row, so no state is shared between rows.
            return Datenobjekt;
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Erstellt anhand des übergebenen Datenobjektes eine Liste von Parametern zur Speicherung
        /// </summary>
        /// <param name="element">Zu speicherndes Datenobjekt</param>
        /// <returns>Liste der Parameter</returns>
        //+++ Verändern erlaubt
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Warm element)
        {
            // One parameter for every placeholder in both _SqlInsert and _SqlUpdate. The same
            // array serves both statements, so a column added to either SQL text needs its
            // parameter here under exactly the same name.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@WarmKeyWart", element.warm_key_wart),
                Abfragen.ErzeugeParameter("@WarmAbsatz", element.warm_absatz),
                Abfragen.ErzeugeParameter("@WarmBranche", element.warm_branche),
                Abfragen.ErzeugeParameter("@WarmErlebnis", element.warm_erlebnis),
                Abfragen.ErzeugeParameter("@WarmForm", element.warm_form),
                Abfragen.ErzeugeParameter("@WarmFutter", element.warm_futter),
                Abfragen.ErzeugeParameter("@WarmLagerplatz", element.warm_lagerplatz),
                Abfragen.ErzeugeParameter("@WarmMemo", element.warm_memo),
                Abfragen.ErzeugeParameter("@WarmSohle", element.warm_sohle),
            };
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Erstellt anhand des übergebenen Datenobjektes eine Liste von Parametern zur Löschung
        /// </summary>
        /// <param name="element">Zu speicherndes Datenobjekt</param>
        /// <returns>Liste der Parameter</returns>
        //+++ Verändern erlaubt
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Warm element)
        {
            // Only the key goes into the delete, to match the single @WarmKeyWart placeholder in
            // _SqlDelete.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@WarmKeyWart", element.warm_key_wart)
            };
        }


        //------------------------------------------------------------------
        // Pruefmethoden
        //------------------------------------------------------------------
        //------------------------------------------------------------------
        /// <summary>
        /// prüft, ob alle Schlüsselfelder befüllt sind
        /// </summary>
        /// <param name="element">Datenobjekt</param>
        //+++ Verändern erlaubt
        protected override void _PruefeSchluesselFelder(Warm element)
        {
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Führt "Pruefe" Routine durch und aktualisiert Sammlung der aktuellen Fehlermeldungen
        /// </summary>
        /// <param name="element">Zu speicherndes Datenobjekt</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Warm element)
        {
            // Replaces, rather than adds to, the error collection, so it only holds what
            // WarmPruefung reports for this element.
            AktuelleFehlermeldungen = new WarmPruefung().Pruefe(element);
        }


		//------------------------------------------------------------------
		// Datenbankmapper Methoden
		//------------------------------------------------------------------

        //------------------------------------------------------------------
        // überschreibbare Methoden
        //------------------------------------------------------------------

    }
}
