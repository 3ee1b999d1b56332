using System;
using System.Data;
using GlobaleDefinitionen;


namespace ElvoNex.Datenzugriff
{
    //======================================================================
    /// <remarks>
    /// Codegenerator
    /// Datei: "WeskMapper.cs"
    /// Datum: 24.07.2019 01:35:14
    /// </remarks>
    //======================================================================
    public class WeskMapper:DatenMapper<Wesk>, IWeskMapper
    {
        // spezielle SqlstatementTeile
        protected string _SqlFuerDeleteAlles;


        //------------------------------------------------------------------
        // statische Konstruktoren
        //------------------------------------------------------------------
        /// <summary>
        /// Konstruktor zur Klasse, spezifiziert die SQL-Anweisungen, welche für den jeweiligen Vorgang auszuführen sind
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
			// zum Holen einer Kurzliste
            this._SqlSelectKurzliste = @"SELECT * FROM dbo.wesk ";

            // spezielle SqlstatementTeile
            this._SqlFuerDeleteAlles = @"DELETE FROM wesk";
        }


        /// <summary>
        /// Konstruktor zur Klasse, spezifiziert die SQL-Anweisungen, welche für den jeweiligen Vorgang auszuführen sind
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
			// zum Holen aller Datensätze ohne filter
            this._SqlSelectAlle = @"SELECT * FROM dbo.wesk ";

			// zum Holen eines einzelnen Datensatzes
			this._SqlSelectEinen = @"SELECT * FROM dbo.wesk";

			// zum Löschen eines Datensatzes
			this._SqlDelete = @"DELETE FROM dbo.wesk";

			// zum Ändern eines Datensatzes
			this._SqlUpdate = @" UPDATE dbo.wesk
    SET wesk_gln_lieferant = @WeskGlnLieferant,
        wesk_gln_filiale = @WeskGlnFiliale,
        wesk_mitgliedsnr = @WeskMitgliedsnr,
        wesk_ekset = @WeskEkSet,
        wesk_typ = @WeskTyp";
            
			// zum Einfügen neuer Datensätze
			this._SqlInsert = @"INSERT dbo.wesk (wesk_gln_lieferant, wesk_gln_filiale, wesk_mitgliedsnr, wesk_ekset, wesk_typ) VALUES (@WeskGlnLieferant, @WeskGlnFiliale, @WeskMitgliedsnr, @WeskEkSet, @WeskTyp)";

			// zum Löschen anhand eines Filter
			this._SqlDeleteFuerFilter = @"DELETE FROM dbo.wesk ";
        }


        //------------------------------------------------------------------
        // Baumethoden
        //------------------------------------------------------------------
        /// <summary>
        /// Löscht alle Datensätze der DB-Tabelle.
        /// </summary>
        /// <param name="serverParameter">Kommunikationsdaten</param>
        public void AllesLoeschen(ServerParameter serverParameter)
        {
            // The table is emptied in one statement with no parameters, and no element status or
            // validation is involved. Every row is removed, whichever filter was used to load
            // them.
            this._FuehreSqlStatementAus(serverParameter, new IDataParameter[] {}, this._SqlFuerDeleteAlles);
        }


        //------------------------------------------------------------------
        // Fabrikmethoden
        //------------------------------------------------------------------
        /// <summary>
        /// Erstellt anhand des übergebenen Datenreader einen neues Datenobjekt
        /// </summary>
        /// <param name="Datensatz">Datensatz aus der DB</param>
        /// <returns>Neues "Wesk" Datenobjekt</returns>
        //+++ Verändern erlaubt, entfernen Sie diese Zeile aber, sonst wird bei einer Neugenerierung der Code überschrieben
        public override Wesk ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Builds a Wesk from one dbo.wesk row. The table has no key column, so nothing in the
            // object identifies a single row.
            Wesk Datenobjekt = new Wesk();

            // All five columns are read as String, and a database NULL becomes a null string.
            Datenobjekt.wesk_gln_lieferant = _ErmittleWert<System.String>(datensatz, "wesk_gln_lieferant");
            Datenobjekt.wesk_gln_filiale = _ErmittleWert<System.String>(datensatz, "wesk_gln_filiale");
            Datenobjekt.wesk_mitgliedsnr = _ErmittleWert<System.String>(datensatz, "wesk_mitgliedsnr");
            Datenobjekt.wesk_ekset = _ErmittleWert<System.String>(datensatz, "wesk_ekset");
            Datenobjekt.wesk_typ = _ErmittleWert<System.String>(datensatz, "wesk_typ");
            // Set last so the assignments above do not count as changes.
            Datenobjekt.Status = ElementStatus.Geladen;

            return Datenobjekt;
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Erstellt anhand des übergebenen Datenobjektes eine Liste von Parametern zur Speicherung
        /// </summary>
        /// <param name="element">Zu speicherndes Datenobjekt</param>
        /// <returns>Liste der Parameter</returns>
        //+++ Verändern erlaubt
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wesk element)
        {
            // One parameter per placeholder in _SqlInsert and _SqlUpdate. The names must match
            // exactly, including the capital S in @WeskEkSet.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@WeskGlnLieferant", element.wesk_gln_lieferant),
                Abfragen.ErzeugeParameter("@WeskGlnFiliale", element.wesk_gln_filiale),
                Abfragen.ErzeugeParameter("@WeskMitgliedsnr", element.wesk_mitgliedsnr),
                Abfragen.ErzeugeParameter("@WeskEkSet", element.wesk_ekset),
                Abfragen.ErzeugeParameter("@WeskTyp", element.wesk_typ),
            };
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Erstellt anhand des übergebenen Datenobjektes eine Liste von Parametern zur Löschung
        /// </summary>
        /// <param name="element">Zu speicherndes Datenobjekt</param>
        /// <returns>Liste der Parameter</returns>
        //+++ Verändern erlaubt
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wesk element)
        {
            // Deleting a single element always throws, because the table has no key to pick out
            // one row. To remove rows, use AllesLoeschen or the filter delete.
            throw new NotImplementedException("Die Tabelle enthält keinen Key. Daher ist löschen nicht vorgesehen.");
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
        protected override void _PruefeSchluesselFelder(Wesk element)
        {
            // Without a key the update could not pick out one row and would overwrite them all.
            if (element.Status == ElementStatus.Geaendert)
                throw new NotImplementedException("Die Tabelle enthält keinen Key. Daher ist ändern nicht vorgesehen.");
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Führt "Pruefe" Routine durch und aktualisiert Sammlung der aktuellen Fehlermeldungen
        /// </summary>
        /// <param name="element">Zu speicherndes Datenobjekt</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Wesk element)
        {
            // Replaces the error collection with what WeskPruefung reports for this element.
            AktuelleFehlermeldungen = new WeskPruefung().Pruefe(element);
        }


		//------------------------------------------------------------------
		// Datenbankmapper Methoden
		//------------------------------------------------------------------

        //------------------------------------------------------------------
        // überschreibbare Methoden
        //------------------------------------------------------------------

    }
}
