using System;
using System.Data;
using GlobaleDefinitionen;


namespace ElvoNex.Datenzugriff
{
    //======================================================================
    /// <remarks>
    /// Codegenerator
    /// Datei: "WesaMapper.cs"
    /// Datum: 24.07.2019 01:35:14
    /// </remarks>
    //======================================================================
    public class WesaMapper:DatenMapper<Wesa>, IWesaMapper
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
            this._SqlSelectKurzliste = @"SELECT * FROM dbo.wesa ";

            // spezielle SqlstatementTeile
            this._SqlFuerDeleteAlles = @"DELETE FROM wesa";
        }


        /// <summary>
        /// Konstruktor zur Klasse, spezifiziert die SQL-Anweisungen, welche für den jeweiligen Vorgang auszuführen sind
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
			// zum Holen aller Datensätze ohne filter
            this._SqlSelectAlle = @"SELECT * FROM dbo.wesa ";

			// zum Holen eines einzelnen Datensatzes
			this._SqlSelectEinen = @"SELECT * FROM dbo.wesa";

			// zum Löschen eines Datensatzes
			this._SqlDelete = @"DELETE FROM dbo.wesa";

			// zum Ändern eines Datensatzes
			this._SqlUpdate = @" UPDATE dbo.wesa
    SET wesa_gln_lieferant = @WesaGlnLieferant,
        wesa_katalognr = @WesaKatalognr,
        wesa_artikelnr = @WesaArtikelnr,
        wesa_ekset = @WesaEkSet,
        wesa_typ = @WesaTyp";
            
			// zum Einfügen neuer Datensätze
			this._SqlInsert = @"INSERT dbo.wesa (wesa_gln_lieferant, wesa_katalognr, wesa_artikelnr, wesa_ekset, wesa_typ) VALUES (@WesaGlnLieferant, @WesaKatalognr, @WesaArtikelnr, @WesaEkSet, @WesaTyp)";

			// zum Löschen anhand eines Filter
			this._SqlDeleteFuerFilter = @"DELETE FROM dbo.wesa ";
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
            // validation is involved. Every supplier purchase setting is removed, whichever filter
            // was used to load them.
            this._FuehreSqlStatementAus(serverParameter, new IDataParameter[] {}, this._SqlFuerDeleteAlles);
        }


        //------------------------------------------------------------------
        // Fabrikmethoden
        //------------------------------------------------------------------
        /// <summary>
        /// Erstellt anhand des übergebenen Datenreader einen neues Datenobjekt
        /// </summary>
        /// <param name="Datensatz">Datensatz aus der DB</param>
        /// <returns>Neues "Wesa" Datenobjekt</returns>
        //+++ Verändern erlaubt, entfernen Sie diese Zeile aber, sonst wird bei einer Neugenerierung der Code überschrieben
        public override Wesa ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Builds a Wesa from one dbo.wesa row. The table has no key column, so nothing in the
            // object identifies a single row.
            Wesa Datenobjekt = new Wesa();

            // All five columns are read as String, and a database NULL becomes a null string.
            Datenobjekt.wesa_gln_lieferant = _ErmittleWert<System.String>(datensatz, "wesa_gln_lieferant");
            Datenobjekt.wesa_katalognr = _ErmittleWert<System.String>(datensatz, "wesa_katalognr");
            Datenobjekt.wesa_artikelnr = _ErmittleWert<System.String>(datensatz, "wesa_artikelnr");
            Datenobjekt.wesa_ekset = _ErmittleWert<System.String>(datensatz, "wesa_ekset");
            Datenobjekt.wesa_typ = _ErmittleWert<System.String>(datensatz, "wesa_typ");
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
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wesa element)
        {
            // One parameter per placeholder in _SqlInsert and _SqlUpdate. The names must match
            // exactly, including the capital S in @WesaEkSet.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@WesaGlnLieferant", element.wesa_gln_lieferant),
                Abfragen.ErzeugeParameter("@WesaKatalognr", element.wesa_katalognr),
                Abfragen.ErzeugeParameter("@WesaArtikelnr", element.wesa_artikelnr),
                Abfragen.ErzeugeParameter("@WesaEkSet", element.wesa_ekset),
                Abfragen.ErzeugeParameter("@WesaTyp", element.wesa_typ),
            };
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Erstellt anhand des übergebenen Datenobjektes eine Liste von Parametern zur Löschung
        /// </summary>
        /// <param name="element">Zu speicherndes Datenobjekt</param>
        /// <returns>Liste der Parameter</returns>
        //+++ Verändern erlaubt
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wesa element)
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
        protected override void _PruefeSchluesselFelder(Wesa element)
        {
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Führt "Pruefe" Routine durch und aktualisiert Sammlung der aktuellen Fehlermeldungen
        /// </summary>
        /// <param name="element">Zu speicherndes Datenobjekt</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Wesa element)
        {
            // Replaces the error collection with what WesaPruefung reports for this element.
            AktuelleFehlermeldungen = new WesaPruefung().Pruefe(element);
        }


		//------------------------------------------------------------------
		// Datenbankmapper Methoden
		//------------------------------------------------------------------

        //------------------------------------------------------------------
        // überschreibbare Methoden
        //------------------------------------------------------------------

    }
}
