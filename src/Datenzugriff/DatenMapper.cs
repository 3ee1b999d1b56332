#region Using-Direktiven

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

#endregion

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Daten-Mapper für die Lieferantentabelle wlie.<br/>
    /// </summary>
    public class WlieMapper : DatenMapper<Wlie>, IWlieMapper
    {

        #region member

        protected string _SqlSelectHoleLieferantenFuerSuche;
        protected string _SqlSelectHoleLieferantenFuerEccAbruf;
        protected string _SqlSelectHoleAlleLieferantenFuerEccAbruf;

        #endregion


        #region Methoden

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT * FROM dbo.wlie ";

            // The placeholder <<PlatzhalterTop>> sits right after SELECT and must stay in the
            // statement, because _FuegeTopStatementEin always removes it and, for a numeric limit,
            // adds a LIMIT clause. The comparisons with ' ' leave out suppliers whose GLN or
            // first name line is NULL or empty, so only rows that can be shown in a search list
            // are returned.
            _SqlSelectHoleLieferantenFuerSuche = @"
SELECT<<PlatzhalterTop>> wlie_key_wlie, wlie_kurz, wlie_gln, wlie_land, wlie_org_liefnr, wlie_name1
  FROM dbo.wlie
 WHERE wlie_gln > ' '
   AND wlie_name1 > ' '
";
            // The LEFT JOIN keeps suppliers that have no matching catalogue rows yet; for them
            // ekat_changeid comes back NULL. The country condition sits in the ON clause rather
            // than in WHERE, so that such suppliers are still returned with no change id instead
            // of being dropped.
            _SqlSelectHoleLieferantenFuerEccAbruf = @"
SELECT wlie.wlie_gln, wlie.wlie_kurz, wlie.wlie_ecc_token, max(ekat.ekat_changeid) AS ekat_changeid
  FROM dbo.wlie
  LEFT JOIN dbo.ekat
    ON ekat.ekat_lief_gln = wlie.wlie_gln AND ekat.ekat_herkunftsland_id = @Herkunftsland
 WHERE wlie.wlie_abruf_ueber_ecc = 1
 GROUP BY wlie.wlie_key_wlie";

            // Same supplier selection as _SqlSelectHoleLieferantenFuerEccAbruf, but without the
            // catalogue join, so no change id and no country parameter are involved.
            _SqlSelectHoleAlleLieferantenFuerEccAbruf = @"
SELECT wlie.wlie_gln, wlie.wlie_kurz, wlie.wlie_ecc_token
  FROM dbo.wlie
 WHERE wlie.wlie_abruf_ueber_ecc = 1
 GROUP BY wlie.wlie_key_wlie";
        }

        /// <summary>
        /// Holt alle Datensätze für die Suche.<br/>
        /// </summary>
        /// <param name="serverParameter">Die Serverparameter für die Datenbank.</param>
        /// <param name="filterkriterien">Die Filter, die angewandt werden.</param>
        /// <param name="maxErgebnismenge">Die maximale Zahl der Datensätze in der Ergebnismenge.</param>
        /// <returns>Ein Ilist(Of T), das die Objekte repräsentiert, oder Null.</returns>
        /// <remarks>Wenn nicht mehr Datensätze geliefert werden sollen, als im Parameter MaxErgebnismenge beschrieben, kann die Anzahl der
        /// maximal geforderten Datensätze angegeben werden. Ist der Parameter leer, sind alle Zeilen der Fundmenge das Ergebnis der Anfrage.
        /// </remarks>
        public IList<Wlie> HoleLieferantenSuchListe(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, string maxErgebnismenge)
        {
            // The limit is passed in as a string and only used if it parses as an int. For
            // example, "50" ends the statement with "LIMIT 50", while
            // null, "" or "abc" return every matching row.
            string selectStatement = _FuegeTopStatementEin(maxErgebnismenge, _SqlSelectHoleLieferantenFuerSuche);

            // The filter criteria are applied by the base class on top of the WHERE clause already
            // contained in the search statement.
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, selectStatement);
        }

        /// <summary>
        /// Holt Lieferanten für die Abfrage zum Abruf der Artikel und Preise über ECC.<br/>
        /// </summary>
        /// <param name="serverParameter">Die Serverparameter für die Datenbank.</param>
        /// <param name="land">Das Herkunftsland.</param>
        /// <returns>Ilist(Of Wlie) mit den betroffenen Lieferanten, gefüllt mit den nötigen Daten,
        /// Oder Null</returns>
        public IList<Wlie> HoleLieferantenFuerEccAbruf(ServerParameter serverParameter, string land)
        {
            // The country is bound as a parameter in the join condition, so every supplier flagged
            // for retrieval is returned whatever the country, and the change id only comes from
            // catalogue rows of that country.
            IDataParameter[] dbParameterListe = { Abfragen.ErzeugeParameter("@Herkunftsland", land) };

            return _FuehreSqlStatementAus(serverParameter, dbParameterListe, _SqlSelectHoleLieferantenFuerEccAbruf);
        }

        /// <summary>
        /// Holt Lieferanten für die Abfrage zum Abruf der Artikel und Preise über ECC.<br/>
        /// </summary>
        /// <param name="serverParameter">Die Serverparameter für die Datenbank.</param>
        /// <returns>Ilist(Of Wlie) mit den betroffenen Lieferanten, gefüllt mit den nötigen Daten,
        /// Oder Null</returns>
        public IList<Wlie> HoleAlleLieferantenFuerEccAbruf(ServerParameter serverParameter)
        {
            // The statement is run with this parameter list.
            IDataParameter[] dbParameterListe = { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };

            return _FuehreSqlStatementAus(serverParameter, dbParameterListe, _SqlSelectHoleAlleLieferantenFuerEccAbruf);
        }

        private static string _FuegeTopStatementEin(string maxErgebnismenge, string statement)
        {
            int anzahl;
            // A missing or non-numeric limit does not raise an error; the placeholder is simply
            // removed and the query returns all matching rows.
            if (string.IsNullOrEmpty(maxErgebnismenge) || !int.TryParse(maxErgebnismenge, out anzahl)) return statement.Replace("<<PlatzhalterTop>>", string.Empty);

            // The placeholder is removed and the limit closes the statement as a LIMIT clause.
            return statement.Replace("<<PlatzhalterTop>>", string.Empty) + " LIMIT " + anzahl;
        }

        /// <summary>
        /// Ein zu einem IDataRecord passendes DOs-Objekt erzeugen.<br/>
        /// </summary>
        /// <param name="datensatz">Der Datensatz, der als Quelle für das DOs-Objekt dient.</param>
        /// <returns>Ein T, das die Anwendungsklasse repräsentiert. In der Klasse ist der ElementStatus auf UNCHANGED gesetzt.</returns>
        /// <remarks>Die hier angeleugten DOs-Objekte werden im Status "Unverändert" angelegt.</remarks>
        public override Wlie ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // This factory is used for every select of this mapper, including the search and
            // retrieval queries that return only a few of these columns. Columns are read by name,
            // so the order of the select lists does not matter. ekat_changeid is not a wlie
            // column; it only comes from the retrieval query with the catalogue join.
            Wlie wlieElement = new Wlie
            {
                wlie_key_wlie = _ErmittleWert<int>(datensatz, "wlie_key_wlie"),
                wlie_gln = _ErmittleWert<string>(datensatz, "wlie_gln"),
                wlie_kurz = _ErmittleWert<string>(datensatz, "wlie_kurz"),
                wlie_org_liefnr = _ErmittleWert<int>(datensatz, "wlie_org_liefnr"),
                wlie_name1 = _ErmittleWert<string>(datensatz, "wlie_name1"),
                wlie_name2 = _ErmittleWert<string>(datensatz, "wlie_name2"),
                wlie_strasse = _ErmittleWert<string>(datensatz, "wlie_strasse"),
                wlie_hausnr = _ErmittleWert<string>(datensatz, "wlie_hausnr"),
                wlie_land = _ErmittleWert<string>(datensatz, "wlie_land"),
                wlie_sprache = _ErmittleWert<string>(datensatz, "wlie_sprache"),
                wlie_waehrung = _ErmittleWert<string>(datensatz, "wlie_waehrung"),
                wlie_plz = _ErmittleWert<string>(datensatz, "wlie_plz"),
                wlie_ort = _ErmittleWert<string>(datensatz, "wlie_ort"),
                wlie_ustid = _ErmittleWert<string>(datensatz, "wlie_ustid"),
                wlie_telefon = _ErmittleWert<string>(datensatz, "wlie_telefon"),
                wlie_fax = _ErmittleWert<string>(datensatz, "wlie_fax"),
                wlie_web = _ErmittleWert<string>(datensatz, "wlie_web"),
                wlie_marken = _ErmittleWert<string>(datensatz, "wlie_marken"),
                wlie_schuh = _ErmittleWert<string>(datensatz, "wlie_schuh"),
                wlie_sport = _ErmittleWert<string>(datensatz, "wlie_sport"),
                wlie_leder = _ErmittleWert<string>(datensatz, "wlie_leder"),
                wlie_letzte_aenderung = _ErmittleWert<DateTime>(datensatz, "wlie_letzte_aenderung"),
                wlie_editdat = _ErmittleWert<DateTime>(datensatz, "wlie_editdat"),
                wlie_ecc = _ErmittleWert<bool>(datensatz, "wlie_ecc"),
                wlie_ModelBez_tauschen = _ErmittleWert<bool>(datensatz, "wlie_ModelBez_tauschen"),
                wlie_EU_Lieferant = _ErmittleWert<bool>(datensatz, "wlie_EU_Lieferant"),
                wlie_abruf_ueber_ecc = _ErmittleWert<bool>(datensatz, "wlie_abruf_ueber_ecc"),
                wlie_ecc_token = _ErmittleWert<string>(datensatz, "wlie_ecc_token"),
                ekat_changeid = _ErmittleWert<int>(datensatz, "ekat_changeid")
            };

            // Objects read from the database start as Unchanged, so they are only written back
            // once their status is changed.
            wlieElement.Status = ElementStatus.Unchanged;

            return wlieElement;
        }

        /// <summary>
        /// Definiert die nötigen SQL-Statements anhand der Tabellenstruktur.<br/>
        /// </summary>
        /// <remarks>Müssen die Basis-SQL-Statements überschrieben werden, z.B. weil eine spezielle
        /// Sortierung erfolgen soll, kann diese Funktion im abgeleiteten Objekt überschrieben werden.</remarks>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.wlie ";
            _SqlSelectEinen = "SELECT * FROM dbo.wlie WHERE wlie_key_wlie = @WlieKeyWlie";
            _SqlDelete = "DELETE FROM dbo.wlie WHERE wlie_key_wlie = @WlieKeyWlie";

            // Every @name used here must also appear in _ErstelleParameterListeFuerSpeicherung.
            // wlie_ecc_token is read by the queries but set neither here nor in the insert, so
            // saving a supplier leaves the stored token as it is.
            _SqlUpdate = " UPDATE dbo.wlie" +
                         "    SET wlie_kurz       = @WlieKurz," +
                         "        wlie_gln        = @WlieGln," +
                         "        wlie_org_liefnr = @WlieOrgLiefNr," +
                         "        wlie_name1      = @WlieName1," +
                         "        wlie_name2      = @WlieName2," +
                         "        wlie_strasse    = @WlieStrasse," +
                         "        wlie_hausnr     = @WlieHausNr," +
                         "        wlie_land       = @WlieLand," +
                         "        wlie_sprache    = @WlieSprache," +
                         "        wlie_waehrung   = @WlieWaehrung," +
                         "        wlie_plz        = @WliePlz," +
                         "        wlie_ort        = @WlieOrt," +
                         "        wlie_ustid      = @WlieUstId," +
                         "        wlie_telefon    = @WlieTelefon," +
                         "        wlie_fax        = @WlieFax," +
                         "        wlie_web        = @WlieWeb," +
                         "        wlie_marken     = @WlieMarken," +
                         "        wlie_schuh      = @WlieSchuh," +
                         "        wlie_sport      = @WlieSport," +
                         "        wlie_leder      = @WlieLeder," +
                         "        wlie_letzte_aenderung = @WlieLetzteAenderung," +
                         "        wlie_editdat    = @WlieEditdat," +
                         "        wlie_ecc        = @WlieEcc," +
                         "        wlie_ModelBez_tauschen = @WlieModelBezTauschen," +
                         "        wlie_EU_Lieferant = @WlieEULieferant," +
                         "        wlie_abruf_ueber_ecc = @WlieAbrufUeberEcc " +
                         " WHERE wlie_key_wlie = @WlieKeyWlie";

            // The key column wlie_key_wlie is not part of the insert, so its value is assigned on
            // the database side. The column list and the VALUES list must stay in the same order.
            _SqlInsert = "INSERT dbo.wlie (wlie_gln, wlie_kurz, wlie_org_liefnr, wlie_name1, wlie_name2, wlie_strasse, wlie_hausnr, wlie_land, wlie_sprache, wlie_waehrung, wlie_plz, wlie_ort, wlie_ustid, wlie_telefon, wlie_fax, wlie_web, wlie_marken, wlie_schuh, wlie_sport, wlie_leder, wlie_letzte_aenderung, wlie_editdat, wlie_ecc, wlie_ModelBez_tauschen, wlie_EU_Lieferant, wlie_abruf_ueber_ecc) " +
                         "VALUES (@WlieGln, @WlieKurz, @WlieOrgLiefNr, @WlieName1, @WlieName2, @WlieStrasse, @WlieHausNr, @WlieLand, @WlieSprache, @WlieWaehrung, @WliePlz, @WlieOrt, @WlieUstId, @WlieTelefon, @WlieFax, @WlieWeb, @WlieMarken, @WlieSchuh, @WlieSport, @WlieLeder, @WlieLetzteAenderung, @WlieEditdat, @WlieEcc, @WlieModelBezTauschen, @WlieEULieferant, @WlieAbrufUeberEcc)";

            _SqlDeleteFuerFilter = "DELETE FROM dbo.wlie ";
        }

        /// <summary>
        /// Prüft die Schlüsselfelder auf Gültigkeit.<br/>
        /// Bei allen Änderungen und Löschoperationen wird die Prozedur aufgerufen,
        /// um die Schlüsselfelder zu prüfen.
        /// </summary>
        /// <param name="element">Das Element, das die Schlüsselfelder hat.</param>
        /// <remarks>Wird die Prüfung als gesamten Satz durchgeführt, braucht diese Methode nicht
        /// implementiert werden.</remarks>
        protected override void _PruefeSchluesselFelder(Wlie element)
        {
            // A key of 0 counts as "no record yet", so updates and deletes without a real key are
            // rejected.
            if (element.wlie_key_wlie == 0) throw new ArgumentException();
        }

        /// <summary>
        /// Liefert ein Parameterarray für die Datenbankabfragen zurück.
        /// </summary>
        /// <param name="element">Das nach Feldern zu untersuchende Objekt.</param>
        /// <returns>IDataParameter-Array - Die Parameterliste für die SQL-Abfragen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wlie element)
        {
            // One list serves both insert and update. @WlieKeyWlie is included even though the
            // insert does not use it, because the update needs it for its WHERE clause.
            IDataParameter[] dbParameterListe =
            {
                Abfragen.ErzeugeParameter("@WlieKeyWlie", element.wlie_key_wlie),
                Abfragen.ErzeugeParameter("@WlieGln", element.wlie_gln),
                Abfragen.ErzeugeParameter("@WlieKurz", element.wlie_kurz),
                Abfragen.ErzeugeParameter("@WlieOrgLiefNr", element.wlie_org_liefnr),
                Abfragen.ErzeugeParameter("@WlieName1", element.wlie_name1),
                Abfragen.ErzeugeParameter("@WlieName2", element.wlie_name2),
                Abfragen.ErzeugeParameter("@WlieStrasse", element.wlie_strasse),
                Abfragen.ErzeugeParameter("@WlieHausNr", element.wlie_hausnr),
                Abfragen.ErzeugeParameter("@WlieLand", element.wlie_land),
                Abfragen.ErzeugeParameter("@WlieSprache", element.wlie_sprache),
                Abfragen.ErzeugeParameter("@WlieWaehrung", element.wlie_waehrung),
                Abfragen.ErzeugeParameter("@WliePlz", element.wlie_plz),
                Abfragen.ErzeugeParameter("@WlieOrt", element.wlie_ort),
                Abfragen.ErzeugeParameter("@WlieUstId", element.wlie_ustid),
                Abfragen.ErzeugeParameter("@WlieTelefon", element.wlie_telefon),
                Abfragen.ErzeugeParameter("@WlieFax", element.wlie_fax),
                Abfragen.ErzeugeParameter("@WlieWeb", element.wlie_web),
                Abfragen.ErzeugeParameter("@WlieMarken", element.wlie_marken),
                Abfragen.ErzeugeParameter("@WlieSchuh", element.wlie_schuh),
                Abfragen.ErzeugeParameter("@WlieSport", element.wlie_sport),
                Abfragen.ErzeugeParameter("@WlieLeder", element.wlie_leder),
                Abfragen.ErzeugeParameter("@WlieLetzteAenderung", element.wlie_letzte_aenderung),
                Abfragen.ErzeugeParameter("@WlieEditdat", element.wlie_editdat),
                Abfragen.ErzeugeParameter("@WlieEcc", element.wlie_ecc),
                Abfragen.ErzeugeParameter("@WlieModelBezTauschen", element.wlie_ModelBez_tauschen),
                Abfragen.ErzeugeParameter("@WlieEULieferant", element.wlie_EU_Lieferant),
                Abfragen.ErzeugeParameter("@WlieAbrufUeberEcc", element.wlie_abruf_ueber_ecc)
            };

            return dbParameterListe;
        }

        /// <summary>
        /// Liefert ein Parameterarray für die Datenbankabfragen zurück.
        /// </summary>
        /// <param name="element">Das nach Feldern zu untersuchende Objekt.</param>
        /// <returns>IDataParameter-Array - Die Parameterliste für die SQL-Abfragen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wlie element)
        {
            // Deleting needs only the key, matching the single parameter in _SqlDelete.
            IDataParameter[] dbParameterListe =
            {
                Abfragen.ErzeugeParameter("@WlieKeyWlie", element.wlie_key_wlie)
            };

            return dbParameterListe;
        }

        /// <summary>
        /// Prüft die Felder im Objekt mit der Prüfklasse 
        /// </summary>
        /// <param name="element">Das zu prüfende Objekt.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Wlie element)
        {
            AktuelleFehlermeldungen = new WliePruefung().Pruefe(element);
        }

        #endregion
    }


    /// <summary>
    /// Daten-Mapper für die Optionstabelle wopt.<br/>
    /// </summary>
    public class WoptMapper : DatenMapper<Wopt>, IWoptMapper
    {

        #region member

        private string _SqlSelectFuerWoptOption;

        #endregion


        #region Methoden

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT * FROM dbo.wopt ";

            // The options table is keyed by wopt_option alone, so this normally returns at most
            // one row, but it is returned as a list.
            _SqlSelectFuerWoptOption = "SELECT * FROM dbo.wopt WHERE wopt_option  = @WoptOption";
        }


        public IList<Wopt> HoleFuerOption(ServerParameter serverParameter, int woptOption)
        {
            return _HoleElementeFuer(serverParameter, _SqlSelectFuerWoptOption, _ErstelleParameterListe(woptOption));
        }

        protected IDataParameter[] _ErstelleParameterListe(int woptOption)
        {
            IDataParameter[] dbParameterListe = { Abfragen.ErzeugeParameter("@WoptOption", woptOption) };

            return dbParameterListe;
        }

        /// <summary>
        /// Definiert die nötigen SQL-Statements anhand der Tabellenstruktur.<br/>
        /// </summary>
        /// <remarks>Müssen die Basis-SQL-Statements überschrieben werden, z.B. weil eine spezielle
        /// Sortierung erfolgen soll, kann diese Funktion im abgeleiteten Objekt überschrieben werden.</remarks>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.wopt ";
            // Unlike the other statements of this mapper, the table name here has no dbo prefix.
            _SqlSelectEinen = "SELECT * FROM wopt WHERE wopt_option = @WoptOption";
            _SqlDelete = "DELETE FROM wopt WHERE wopt_option = @WoptOption";

            _SqlUpdate = " UPDATE wopt" +
                         "    SET wopt_bezeichnung = @WoptBezeichnung," +
                         "        wopt_typ = @WoptTyp," +
                         "        wopt_wert = @WoptWert" +
                         " WHERE wopt_option = @WoptOption";

            // wopt_option is inserted explicitly, so the caller chooses the option number; the key
            // is not generated by the database.
            _SqlInsert = "INSERT wopt (wopt_option, wopt_bezeichnung, wopt_typ, wopt_wert) " +
                         "VALUES (@WoptOption, @WoptBezeichnung, @WoptTyp, @WoptWert)";

            _SqlDeleteFuerFilter = "DELETE FROM wopt ";
        }

        /// <summary>
        /// Prüft die Schlüsselfelder auf Gültigkeit.<br/>
        /// Bei allen Änderungen und Löschoperationen wird die Prozedur aufgerufen,
        /// um die Schlüsselfelder zu prüfen.
        /// </summary>
        /// <param name="element">Das Element, das die Schlüsselfelder hat.</param>
        /// <remarks>Wird die Prüfung als gesamten Satz durchgeführt, braucht diese Methode nicht
        /// implementiert werden.</remarks>
        protected override void _PruefeSchluesselFelder(Wopt element)
        {
            // Option number 0 is accepted as a key; only negative numbers are rejected.
            if (element.wopt_option < 0) throw new ArgumentException();
        }

        /// <summary>
        /// Ein zu einem IDataRecord passendes DOs-Objekt erzeugen.<br/>
        /// </summary>
        /// <param name="datensatz">Der Datensatz, der als Quelle für das DOs-Objekt dient.</param>
        /// <returns>Ein T, das die Anwendungsklasse repräsentiert. In der Klasse ist der ElementStatus auf UNCHANGED gesetzt.</returns>
        /// <remarks>Die hier angeleugten DOs-Objekte werden im Status "Unverändert" angelegt.</remarks>
        public override Wopt ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Wopt woptElement = new Wopt
            {
                wopt_option = _ErmittleWert<int>(datensatz, "wopt_option"),
                wopt_bezeichnung = _ErmittleWert<string>(datensatz, "wopt_bezeichnung"),
                wopt_typ = _ErmittleWert<string>(datensatz, "wopt_typ"),
                wopt_wert = _ErmittleWert<string>(datensatz, "wopt_wert")
            };

            woptElement.Status = ElementStatus.Unchanged;

            return woptElement;
        }

        /// <summary>
        /// Liefert ein Parameterarray für die Datenbankabfragen zurück.
        /// </summary>
        /// <param name="element">Das nach Feldern zu untersuchende Objekt.</param>
        /// <returns>IDataParameter-Array - Die Parameterliste für die SQL-Abfragen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wopt element)
        {
            IDataParameter[] dbParameterListe =
            {
                Abfragen.ErzeugeParameter("@WoptOption", element.wopt_option),
                Abfragen.ErzeugeParameter("@WoptBezeichnung", element.wopt_bezeichnung),
                Abfragen.ErzeugeParameter("@WoptTyp", element.wopt_typ),
                Abfragen.ErzeugeParameter("@WoptWert", element.wopt_wert)
            };

            return dbParameterListe;
        }

        /// <summary>
        /// Liefert ein Parameterarray für die Datenbankabfragen zurück.
        /// </summary>
        /// <param name="element">Das nach Feldern zu untersuchende Objekt.</param>
        /// <returns>IDataParameter-Array - Die Parameterliste für die SQL-Abfragen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wopt element)
        {
            IDataParameter[] dbParameterListe =
            {
                Abfragen.ErzeugeParameter("@WoptOption", element.wopt_option)
            };

            return dbParameterListe;
        }

        /// <summary>
        /// Prüft die Felder im Objekt mit der Prüfklasse 
        /// </summary>
        /// <param name="element">Das zu prüfende Objekt.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Wopt element)
        {
            AktuelleFehlermeldungen = new WoptPruefung().Pruefe(element);
        }

        #endregion

    }

    /// <summary>
    /// Daten-Mapper für die Mehrwertsteuertabelle wust.<br/>
    /// </summary>
    public class WustMapper : DatenMapper<Wust>, IWustMapper
    {

        #region Methoden

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT * FROM dbo.wust ";
        }

        /// <summary>
        /// Definiert die nötigen SQL-Statements anhand der Tabellenstruktur.<br/>
        /// </summary>
        /// <remarks>Müssen die Basis-SQL-Statements überschrieben werden, z.B. weil eine spezielle
        /// Sortierung erfolgen soll, kann diese Funktion im abgeleiteten Objekt überschrieben werden.</remarks>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.wust ";
            // VAT rates are identified by the pair of code and country. The same code can appear
            // once per country, so every select, update and delete has to filter on both columns.
            _SqlSelectEinen = @"SELECT * FROM dbo.wust WHERE wust_kz = @WustKz   AND wust_land = @WustLand";
            _SqlDelete = @"DELETE FROM dbo.wust WHERE wust_kz = @WustKz   AND wust_land = @WustLand";

            _SqlUpdate = " UPDATE dbo.wust" +
                         "    SET wust_wert = @WustWert" +
                         " WHERE wust_kz = @WustKz   AND wust_land = @WustLand";

            _SqlInsert = "INSERT dbo.wust (wust_kz, wust_land, wust_wert) " +
                         "VALUES (@WustKz, @WustLand, @WustWert)";

            _SqlDeleteFuerFilter = "DELETE FROM dbo.wust ";
        }

        /// <summary>
        /// Prüft die Schlüsselfelder auf Gültigkeit.<br/>
        /// Bei allen Änderungen und Löschoperationen wird die Prozedur aufgerufen,
        /// um die Schlüsselfelder zu prüfen.
        /// </summary>
        /// <param name="element">Das Element, das die Schlüsselfelder hat.</param>
        /// <remarks>Wird die Prüfung als gesamten Satz durchgeführt, braucht diese Methode nicht
        /// implementiert werden.</remarks>
        protected override void _PruefeSchluesselFelder(Wust element)
        {
            // Both parts of the composite key must be set: a code greater than 0 and a country
            // that is not empty or whitespace.
            if (element.wust_kz <= 0 || string.IsNullOrWhiteSpace(element.wust_land)) throw new ArgumentException();
        }

        /// <summary>
        /// Ein zu einem IDataRecord passendes DOs-Objekt erzeugen.<br/>
        /// </summary>
        /// <param name="datensatz">Der Datensatz, der als Quelle für das DOs-Objekt dient.</param>
        /// <returns>Ein T, das die Anwendungsklasse repräsentiert. In der Klasse ist der ElementStatus auf UNCHANGED gesetzt.</returns>
        /// <remarks>Die hier angeleugten DOs-Objekte werden im Status "Unverändert" angelegt.</remarks>
        public override Wust ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Wust wustElement = new Wust
            {
                wust_kz = _ErmittleWert<short>(datensatz, "wust_kz"),
                wust_land = _ErmittleWert<string>(datensatz, "wust_land"),
                wust_wert = _ErmittleWert<decimal>(datensatz, "wust_wert")
            };

            wustElement.Status = ElementStatus.Unchanged;

            return wustElement;
        }

        /// <summary>
        /// Liefert ein Parameterarray für die Datenbankabfragen zurück.
        /// </summary>
        /// <param name="element">Das nach Feldern zu untersuchende Objekt.</param>
        /// <returns>IDataParameter-Array - Die Parameterliste für die SQL-Abfragen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wust element)
        {
            IDataParameter[] dbParameterListe =
            {
                Abfragen.ErzeugeParameter("@WustKz", element.wust_kz),
                Abfragen.ErzeugeParameter("@WustLand", element.wust_land),
                Abfragen.ErzeugeParameter("@WustWert", element.wust_wert)
            };

            return dbParameterListe;
        }

        /// <summary>
        /// Liefert ein Parameterarray für die Datenbankabfragen zurück.
        /// </summary>
        /// <param name="element">Das nach Feldern zu untersuchende Objekt.</param>
        /// <returns>IDataParameter-Array - Die Parameterliste für die SQL-Abfragen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wust element)
        {
            // The parameter list holds only the two key parts used in _SqlDelete, in the same
            // order as in the statement.
            IDataParameter[] dbParameterListe =
            {
                Abfragen.ErzeugeParameter("@WustKz", element.wust_kz),
                Abfragen.ErzeugeParameter("@WustLand", element.wust_land),
            };

            return dbParameterListe;
        }

        /// <summary>
        /// Prüft die Felder im Objekt mit der Prüfklasse 
        /// </summary>
        /// <param name="element">Das zu prüfende Objekt.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Wust element)
        {
            AktuelleFehlermeldungen = new WustPruefung().Pruefe(element);
        }

        #endregion

    }

}
