namespace ElvoNex.Datenzugriff
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using global::GlobaleDefinitionen;
    using global::GlobaleDefinitionen.Extensions;
    using global::GlobaleDefinitionen.WebService.Datenzugriff;
    using global::GlobaleDefinitionen.WebService.Interfaces;

    /// <summary>
    /// Datenzugriff für die Wagr-Tabelle
    /// </summary>
    public class WagrMapper : DatenMapper<Wagr>, IWagrMapper
    {
        /// <summary>Das SQL-Statement zum Holen der Wart-Schlüssel anhand der EANs, welche nicht im System sind.</summary>
        protected string _SqlHoleKeyWartFuer;

        /// <summary>Das SQL-Statement zum Holen der Wart-Schlüssel und EANs, welche im System sind.</summary>
        protected string _SqlHoleKeyWartUndEanFuer;

        /// <summary>
        /// Definiert die SQL-Statements, welche im MapperBasis-Objekt verwendet werden.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT * FROM dbo.wagr ";
            // DISTINCT returns each article key once, even when it has several barcode rows.
            _SqlHoleKeyWartFuer = "SELECT DISTINCT wagr_key_wart FROM dbo.wagr";
            _SqlHoleKeyWartUndEanFuer = "SELECT wagr_ean, wagr_key_wart, wagr_key_wagr FROM dbo.wagr";
        }

        /// <summary>
        /// Holt alle potentiellen Wart Schluessle im System
        /// </summary>
        /// <param name="filterkriterien">Die Filterkriterien</param>
        /// <returns>Die potentiellen Wartschluessel</returns>
        public ObservableCollection<Wagr> HoleKeyWartFuer(IList<Filterkriterium> filterkriterien)
        {
            // A new, default ServerParameter is used here instead of one passed in by the caller.
            return this._HoleAlleFuerFilter(new ServerParameter(), filterkriterien, this._SqlHoleKeyWartFuer);
        }

        /// <summary>
        /// Holt alle nicht im System bekannten Wart Schluessle im System
        /// </summary>
        /// <param name="filterkriterien">Die Filterkriterien</param>
        /// <returns>Die nicht im System bekannten Wartschluessel</returns>
        public ObservableCollection<Wagr> HoleKeyWartUndEanFuerFuer(IList<Filterkriterium> filterkriterien)
        {
            return this._HoleAlleFuerFilter(new ServerParameter(), filterkriterien, this._SqlHoleKeyWartUndEanFuer);
        }


        /// <summary>
        /// Je nachdem ob die Wort als zu loeschend markiert sind werden sie geloescht oder gespeichert
        /// </summary>
        /// <param name="serverParameter">Der Serverparameter</param>
        /// <param name="element">Der zu speicherdne Eintrag</param>
        public override void Speichere(ServerParameter serverParameter, Wagr element)
        {
            // Elements marked for deletion are removed instead of stored, and the base save is
            // skipped for them.
            if (element.SollGeloeschtWerden)
            {
                this.Loesche(serverParameter, element);
                return;
            }

            base.Speichere(serverParameter, element);
        }

        /// <summary>
        /// Erstellt die für die Speicherung benötigte Parameterliste.
        /// </summary>
        /// <param name = "element">Zu speicherndes Objekt</param>
        /// <returns>Parameterliste</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wagr element)
        {
            return new IDataParameter[]
            {
                this.Abfragen.ErzeugeParameter("@WagrKeyWart", element.wagr_key_wart),
                this.Abfragen.ErzeugeParameter("@WagrKeyWagr", element.wagr_key_wagr),
                this.Abfragen.ErzeugeParameter("@WagrEan", element.wagr_ean),
                this.Abfragen.ErzeugeParameter("@wagr_ean_bereinigt", element.wagr_ean.EntferneFuehrendeNullen()),
                this.Abfragen.ErzeugeParameter("@WagrPosRef", element.wagr_pos_ref),
                this.Abfragen.ErzeugeParameter("@WagrGroesse", element.wagr_groesse),
                this.Abfragen.ErzeugeParameter("@WagrGroesseFedas", element.wagr_groesse_fedas)
            };
        }

        /// <summary>
        /// Definiert die automatisch erzeugten SQL-Statements
        /// für das MapperBasis-Objekt.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.wagr ";
            // A row is identified by wart and wagr key together, not by wagr_key_wagr alone.
            _SqlSelectEinen = "SELECT * FROM dbo.wagr WHERE wagr_key_wart = @WagrKeyWart   AND wagr_key_wagr = @WagrKeyWagr";
            _SqlDelete = "DELETE FROM dbo.wagr WHERE wagr_key_wart = @WagrKeyWart   AND wagr_key_wagr = @WagrKeyWagr";
            // The update also writes wagr_ean_bereinigt, so after an EAN change through an
            // update the cleaned column matches the new value.
            _SqlUpdate = " UPDATE dbo.wagr    SET wagr_ean = @WagrEan,        wagr_ean_bereinigt = @wagr_ean_bereinigt,        wagr_pos_ref = @WagrPosRef,        wagr_groesse = @WagrGroesse,        wagr_groesse_fedas = @WagrGroesseFedas WHERE wagr_key_wart = @WagrKeyWart   AND wagr_key_wagr = @WagrKeyWagr";
            // wagr_key_wagr is not part of the insert, so its value is created by the database.
            _SqlInsert = "INSERT dbo.wagr (wagr_key_wart, wagr_ean, wagr_pos_ref,   wagr_groesse, wagr_groesse_fedas, wagr_ean_bereinigt) VALUES (@WagrKeyWart, @WagrEan, @WagrPosRef,   @WagrGroesse, @WagrGroesseFedas, @wagr_ean_bereinigt)";
            _SqlDeleteFuerFilter = "DELETE FROM dbo.wagr ";
        }

        /// <summary>
        /// Prüft die Objektschlüssel-Felder
        /// </summary>
        /// <param name = "element">Zu prüfendes Element</param>
        protected override void _PruefeSchluesselFelder(Wagr element)
        {
        }

        /// <summary>
        /// Liest die Werte des aktuellen Datensatzes 
        /// und gibt sie in einem Objekt zurück.
        /// </summary>
        /// <param name = "datensatz">Datensatz mit den gelesenen Werten</param>
        /// <returns>Objektinstanz</returns>
        public override Wagr ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var aktuellesObjekt = new Wagr();
            aktuellesObjekt.wagr_key_wart = this._ErmittleWert<int>(datensatz, "wagr_key_wart");
            aktuellesObjekt.wagr_key_wagr = this._ErmittleWert<int>(datensatz, "wagr_key_wagr");
            aktuellesObjekt.wagr_ean = this._ErmittleWert<string>(datensatz, "wagr_ean");
            aktuellesObjekt.wagr_ean_bereinigt = this._ErmittleWert<string>(datensatz, "wagr_ean_bereinigt");
            // wagr_pos_ref is nullable, unlike the two key columns.
            aktuellesObjekt.wagr_pos_ref = this._ErmittleWert<int?>(datensatz, "wagr_pos_ref");
            aktuellesObjekt.wagr_groesse = this._ErmittleWert<string>(datensatz, "wagr_groesse");
            aktuellesObjekt.wagr_groesse_fedas = this._ErmittleWert<string>(datensatz, "wagr_groesse_fedas");


            // A freshly read object counts as stored and unchanged, so saving it again without
            // edits causes no write.
            aktuellesObjekt.Status = ElementStatus.GespeichertUnveraendert;

            return aktuellesObjekt;
        }

        /// <summary>
        /// Erstellt die für die Löschung benötigte Parameterliste.
        /// </summary>
        /// <param name = "element">Zu löschendes Objekt</param>
        /// <returns>Parameterliste</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wagr element)
        {
            // Deleting needs both key parts, the same as the update and the single select.
            return new IDataParameter[]
            {
                this.Abfragen.ErzeugeParameter("@WagrKeyWart", element.wagr_key_wart),
                this.Abfragen.ErzeugeParameter("@WagrKeyWagr", element.wagr_key_wagr)
            };
        }

        /// <summary>
        /// Ermittelt die Fehlermeldung für das aktuelle Element.
        /// </summary>
        /// <param name = "element">Zu prüfendes Element</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Wagr element)
        {
            // The check result replaces any earlier error messages instead of being added to them.
            this.AktuelleFehlermeldungen = new WagrPruefung().Pruefe(element);
        }
    }
}
