/*
 * Maps rows of the dbo.prok table to Prok objects and back by overriding the hooks of
 * DatenMapper<Prok>. Two hooks fill the SQL statement fields, the generated ones for select,
 * insert, update and delete and the extra ones for the short list and the not-yet-created
 * catalogs. ErzeugeDatenObjektAus turns one data record into a Prok, and the two parameter-list
 * methods turn a Prok into the named parameters those statements expect. Each placeholder in a
 * statement must match a parameter name built here exactly, so a column added to the table needs
 * changes in the statements, the row builder and the parameter list together. Error messages for
 * an element come from ProkPruefung.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ProkMapper : DatenMapper<Prok>, IProkMapper
    {
        #region Felder

        /// <summary>
        /// Holds the statement text for HoleAlleNichtAngelegteKataloge; it stays null until
        /// _DefiniereZusaetzlicheSqlStatements assigns it.
        /// </summary>
        string _SqlHoleAlleNichtAngelegteKataloge;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Does nothing itself; all statement texts are assigned by the two SQL hook overrides, not
        /// in the constructor.
        /// </summary>
        public ProkMapper() { }

        #endregion

        #region Protected Methoden

        /// <summary>
        /// Assigns the statements that come on top of the generated ones: the short list, which the
        /// base class keeps in a field, and the catalog query, which only this class keeps.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list selects the full row of each record of the tenant, so each row it
            // returns can be mapped by the full-row builder.
            _SqlSelectKurzliste = "SELECT * FROM dbo.prok WHERE prok_mandant = @Mandant";
            // Filters by tenant and by a status below 9; since prok_status is read as a byte, only
            // rows with status 0 through 8 are returned, so a row with status 9 is left out.
            _SqlHoleAlleNichtAngelegteKataloge = @"SELECT * FROM dbo.prok WHERE prok_mandant = @Mandant AND prok_status < 9";
        }


        public ObservableCollection<Prok> HoleAlleNichtAngelegteKataloge(ServerParameter parameter)
        {
            return _FuehreSqlStatementAus(parameter, _SqlHoleAlleNichtAngelegteKataloge);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Returns the same rows as the short list: every row of one tenant, selected by
            // @Mandant rather than @ProkMandant.
            _SqlSelectAlle =
                "SELECT * FROM dbo.prok WHERE prok_mandant = @Mandant";
            // Finds a single row by the composite key of tenant and prok_key_prok, the same two
            // parameters that _ErstelleParameterListeFuerLoeschung builds.
            _SqlSelectEinen = "SELECT * FROM dbo.prok WHERE prok_mandant = @ProkMandant " +
              "  AND prok_key_prok = @ProkKeyProk";
            // Removes exactly the row with that composite key; the WHERE clause uses only the two
            // key columns.
            _SqlDelete =
                "DELETE FROM dbo.prok WHERE prok_mandant = @ProkMandant " +
              "  AND prok_key_prok = @ProkKeyProk";
            // Writes every non-key column and uses the two key columns only in the WHERE clause,
            // so the key of an existing row cannot be changed through this statement.
            _SqlUpdate = " UPDATE dbo.prok " +
                "   SET prok_format = @ProkFormat, " +
                "       prok_dateiname = @ProkDateiname, " +
                "       prok_ersteller = @ProkErsteller, " +
                "       prok_empfaenger = @ProkEmpfaenger, " +
                "       prok_erstelldatum = @ProkErstelldatum, " +
                "       prok_nachrichtentyp = @ProkNachrichtentyp, " +
                "       prok_nachrichtenid = @ProkNachrichtenid, " +
                "       prok_nachrichtencode = @ProkNachrichtencode, " +
                "       prok_version = @ProkVersion, " +
                "       prok_dokumentencode = @ProkDokumentencode, " +
                "       prok_dokumentenname = @ProkDokumentenname, " +
                "       prok_dokumentennummer = @ProkDokumentennummer, " +
                "       prok_gueltig_von = @ProkGueltigVon, " +
                "       prok_gueltig_bis = @ProkGueltigBis, " +
                "       prok_verfuegbar_von = @ProkVerfuegbarVon, " +
                "       prok_verfuegbar_bis = @ProkVerfuegbarBis, " +
                "       prok_bemerkung = @ProkBemerkung, " +
                "       prok_kataloginfo = @ProkKataloginfo, " +
                "       prok_katalognr = @ProkKatalognr, " +
                "       prok_gln_lieferant = @ProkGlnLieferant, " +
                "       prok_gln_kunde = @ProkGlnKunde, " +
                "       prok_gln_hersteller = @ProkGlnHersteller, " +
                "       prok_partnerliste = @ProkPartnerliste, " +
                "       prok_verkaufsland = @ProkVerkaufsland, " +
                "       prok_anlagedatum = @ProkAnlagedatum, " +
                "       prok_editor = @ProkEditor, " +
                "       prok_editdat = @ProkEditdat, " +
                "       prok_status = @ProkStatus, " +
                "       prok_funktion = @ProkFunktion, " +
                "       prok_Produktgruppe = @ProkProduktgruppe, " +
                "       prok_Produktgruppe_codiert = @ProkProduktgruppeCodiert, " +
                "       prok_Produktgruppe_text = @ProkProduktgruppeText, " +
                "       prok_key_prik = @ProkKeyPrik, " +
                "       prok_key_kund = @ProkKeyKund, " +
                "       prok_kataloggruppe = @ProkKataloggruppe" +
              " WHERE prok_mandant = @ProkMandant " +
              "  AND prok_key_prok = @ProkKeyProk";

            // Lists 37 columns with 37 placeholders in the same order, because values are matched
            // to columns by position; prok_key_prok is written from the element, so the caller has
            // to set the key before inserting.
            _SqlInsert = "INSERT dbo.prok (prok_mandant, prok_key_prok, prok_format, prok_dateiname,  " +
                " prok_ersteller, prok_empfaenger, prok_erstelldatum, prok_nachrichtentyp,  " +
                " prok_nachrichtenid, prok_nachrichtencode, prok_version, prok_dokumentencode,  " +
                " prok_dokumentenname, prok_dokumentennummer, prok_gueltig_von, prok_gueltig_bis,  " +
                " prok_verfuegbar_von, prok_verfuegbar_bis, prok_bemerkung, prok_kataloginfo,  " +
                " prok_katalognr, prok_gln_lieferant, prok_gln_kunde, prok_gln_hersteller,  " +
                " prok_partnerliste, prok_verkaufsland, prok_anlagedatum, prok_editor,  " +
                " prok_editdat, prok_status, prok_funktion, prok_Produktgruppe,  " +
                " prok_Produktgruppe_codiert, prok_Produktgruppe_text, prok_key_prik, prok_key_kund, " +
                " prok_kataloggruppe) " +
              "VALUES (@ProkMandant, @ProkKeyProk, @ProkFormat, @ProkDateiname,  " +
                " @ProkErsteller, @ProkEmpfaenger, @ProkErstelldatum, @ProkNachrichtentyp,  " +
                " @ProkNachrichtenid, @ProkNachrichtencode, @ProkVersion, @ProkDokumentencode,  " +
                " @ProkDokumentenname, @ProkDokumentennummer, @ProkGueltigVon, @ProkGueltigBis,  " +
                " @ProkVerfuegbarVon, @ProkVerfuegbarBis, @ProkBemerkung, @ProkKataloginfo,  " +
                " @ProkKatalognr, @ProkGlnLieferant, @ProkGlnKunde, @ProkGlnHersteller,  " +
                " @ProkPartnerliste, @ProkVerkaufsland, @ProkAnlagedatum, @ProkEditor,  " +
                " @ProkEditdat, @ProkStatus, @ProkFunktion, @ProkProduktgruppe,  " +
                " @ProkProduktgruppeCodiert, @ProkProduktgruppeText, @ProkKeyPrik, @ProkKeyKund," +
                "  @ProkKataloggruppe)";
            // Deletes every row of one tenant in a single statement, again selected by @Mandant.
            _SqlDeleteFuerFilter =
                "DELETE FROM dbo.prok WHERE prok_mandant = @Mandant";
        }

        /// <summary>
        /// Checks only the tenant: prok_mandant is a byte, so the test rejects exactly 0 (0 throws,
        /// 1 passes) with an ArgumentException that carries no message; prok_key_prok is not
        /// checked here.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Prok element)
        {
            if (element.prok_mandant <= 0) { throw new System.ArgumentException(); }
        }

        /// <summary>
        /// Reads each column by name with the type given to _ErmittleWert; the four validity and
        /// availability dates and the two prik and kund keys are read as nullable types, while the
        /// creation and edit dates, editor and status are not. Three database names start with an
        /// upper-case Produktgruppe while their properties are lower case, so the string literals
        /// here have to follow the database spelling.
        /// </summary>
        public override Prok ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Prok daten = new Prok();
            daten.prok_mandant = _ErmittleWert<byte>(datensatz, "prok_mandant");
            daten.prok_key_prok = _ErmittleWert<int>(datensatz, "prok_key_prok");
            daten.prok_format = _ErmittleWert<string>(datensatz, "prok_format");
            daten.prok_dateiname = _ErmittleWert<string>(datensatz, "prok_dateiname");
            daten.prok_ersteller = _ErmittleWert<string>(datensatz, "prok_ersteller");
            daten.prok_empfaenger = _ErmittleWert<string>(datensatz, "prok_empfaenger");
            daten.prok_erstelldatum = _ErmittleWert<DateTime>(datensatz, "prok_erstelldatum");
            daten.prok_nachrichtentyp = _ErmittleWert<string>(datensatz, "prok_nachrichtentyp");
            daten.prok_nachrichtenid = _ErmittleWert<string>(datensatz, "prok_nachrichtenid");
            daten.prok_nachrichtencode = _ErmittleWert<string>(datensatz, "prok_nachrichtencode");
            daten.prok_version = _ErmittleWert<string>(datensatz, "prok_version");
            daten.prok_dokumentencode = _ErmittleWert<string>(datensatz, "prok_dokumentencode");
            daten.prok_dokumentenname = _ErmittleWert<string>(datensatz, "prok_dokumentenname");
            daten.prok_dokumentennummer = _ErmittleWert<string>(datensatz, "prok_dokumentennummer");
            daten.prok_gueltig_von = _ErmittleWert<DateTime?>(datensatz, "prok_gueltig_von");
            daten.prok_gueltig_bis = _ErmittleWert<DateTime?>(datensatz, "prok_gueltig_bis");
            daten.prok_verfuegbar_von = _ErmittleWert<DateTime?>(datensatz, "prok_verfuegbar_von");
            daten.prok_verfuegbar_bis = _ErmittleWert<DateTime?>(datensatz, "prok_verfuegbar_bis");
            daten.prok_bemerkung = _ErmittleWert<string>(datensatz, "prok_bemerkung");
            daten.prok_kataloginfo = _ErmittleWert<string>(datensatz, "prok_kataloginfo");
            daten.prok_katalognr = _ErmittleWert<string>(datensatz, "prok_katalognr");
            daten.prok_gln_lieferant = _ErmittleWert<string>(datensatz, "prok_gln_lieferant");
            daten.prok_gln_kunde = _ErmittleWert<string>(datensatz, "prok_gln_kunde");
            daten.prok_gln_hersteller = _ErmittleWert<string>(datensatz, "prok_gln_hersteller");
            daten.prok_partnerliste = _ErmittleWert<string>(datensatz, "prok_partnerliste");
            daten.prok_verkaufsland = _ErmittleWert<string>(datensatz, "prok_verkaufsland");
            daten.prok_anlagedatum = _ErmittleWert<DateTime>(datensatz, "prok_anlagedatum");
            daten.prok_editor = _ErmittleWert<Int16>(datensatz, "prok_editor");
            daten.prok_editdat = _ErmittleWert<DateTime>(datensatz, "prok_editdat");
            daten.prok_status = _ErmittleWert<byte>(datensatz, "prok_status");
            daten.prok_funktion = _ErmittleWert<string>(datensatz, "prok_funktion");
            daten.prok_produktgruppe = _ErmittleWert<string>(datensatz, "prok_Produktgruppe");
            daten.prok_produktgruppe_codiert = _ErmittleWert<string>(datensatz, "prok_Produktgruppe_codiert");
            daten.prok_produktgruppe_text = _ErmittleWert<string>(datensatz, "prok_Produktgruppe_text");
            daten.prok_key_prik = _ErmittleWert<int?>(datensatz, "prok_key_prik");
            daten.prok_key_kund = _ErmittleWert<int?>(datensatz, "prok_key_kund");
            daten.prok_kataloggruppe = _ErmittleWert<string>(datensatz, "prok_kataloggruppe");
            // Sets ElementStatus.WieGeladen after all columns are copied, so every object built by
            // this method starts in that state.
            daten.Status = global::GlobaleDefinitionen.ElementStatus.WieGeladen;
            return daten;
        }


        /// <summary>
        /// Builds one parameter for each placeholder of _SqlInsert and _SqlUpdate, 37 in all, with
        /// the two key parameters among them; the update uses those two only in its WHERE clause. A
        /// name that differs from the statement text, even by letter case, leaves that placeholder
        /// unbound.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prok element)
        {
            return new IDataParameter[] { Abfragen.ErzeugeParameter("@ProkMandant", element.prok_mandant), 
    Abfragen.ErzeugeParameter("@ProkKeyProk", element.prok_key_prok), 
    Abfragen.ErzeugeParameter("@ProkFormat", element.prok_format), 
    Abfragen.ErzeugeParameter("@ProkDateiname", element.prok_dateiname), 
    Abfragen.ErzeugeParameter("@ProkErsteller", element.prok_ersteller), 
    Abfragen.ErzeugeParameter("@ProkEmpfaenger", element.prok_empfaenger), 
    Abfragen.ErzeugeParameter("@ProkErstelldatum", element.prok_erstelldatum), 
    Abfragen.ErzeugeParameter("@ProkNachrichtentyp", element.prok_nachrichtentyp), 
    Abfragen.ErzeugeParameter("@ProkNachrichtenid", element.prok_nachrichtenid), 
    Abfragen.ErzeugeParameter("@ProkNachrichtencode", element.prok_nachrichtencode), 
    Abfragen.ErzeugeParameter("@ProkVersion", element.prok_version), 
    Abfragen.ErzeugeParameter("@ProkDokumentencode", element.prok_dokumentencode), 
    Abfragen.ErzeugeParameter("@ProkDokumentenname", element.prok_dokumentenname), 
    Abfragen.ErzeugeParameter("@ProkDokumentennummer", element.prok_dokumentennummer), 
    Abfragen.ErzeugeParameter("@ProkGueltigVon", element.prok_gueltig_von), 
    Abfragen.ErzeugeParameter("@ProkGueltigBis", element.prok_gueltig_bis), 
    Abfragen.ErzeugeParameter("@ProkVerfuegbarVon", element.prok_verfuegbar_von), 
    Abfragen.ErzeugeParameter("@ProkVerfuegbarBis", element.prok_verfuegbar_bis), 
    Abfragen.ErzeugeParameter("@ProkBemerkung", element.prok_bemerkung), 
    Abfragen.ErzeugeParameter("@ProkKataloginfo", element.prok_kataloginfo), 
    Abfragen.ErzeugeParameter("@ProkKatalognr", element.prok_katalognr), 
    Abfragen.ErzeugeParameter("@ProkGlnLieferant", element.prok_gln_lieferant), 
    Abfragen.ErzeugeParameter("@ProkGlnKunde", element.prok_gln_kunde), 
    Abfragen.ErzeugeParameter("@ProkGlnHersteller", element.prok_gln_hersteller), 
    Abfragen.ErzeugeParameter("@ProkPartnerliste", element.prok_partnerliste), 
    Abfragen.ErzeugeParameter("@ProkVerkaufsland", element.prok_verkaufsland), 
    Abfragen.ErzeugeParameter("@ProkAnlagedatum", element.prok_anlagedatum), 
    Abfragen.ErzeugeParameter("@ProkEditor", element.prok_editor), 
    Abfragen.ErzeugeParameter("@ProkEditdat", element.prok_editdat), 
    Abfragen.ErzeugeParameter("@ProkStatus", element.prok_status), 
    Abfragen.ErzeugeParameter("@ProkFunktion", element.prok_funktion), 
    Abfragen.ErzeugeParameter("@ProkProduktgruppe", element.prok_produktgruppe), 
    Abfragen.ErzeugeParameter("@ProkProduktgruppeCodiert", element.prok_produktgruppe_codiert), 
    Abfragen.ErzeugeParameter("@ProkProduktgruppeText", element.prok_produktgruppe_text), 
    Abfragen.ErzeugeParameter("@ProkKeyPrik", element.prok_key_prik), 
    Abfragen.ErzeugeParameter("@ProkKeyKund", element.prok_key_kund), 
    Abfragen.ErzeugeParameter("@ProkKataloggruppe", element.prok_kataloggruppe) };
        }


        /// <summary>
        /// Supplies only the tenant and prok_key_prok, which is all the WHERE clause of _SqlDelete
        /// needs; a larger list would add parameters the statement never uses.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prok element)
        {
            return new IDataParameter[] { Abfragen.ErzeugeParameter("@ProkMandant", element.prok_mandant), 
    Abfragen.ErzeugeParameter("@ProkKeyProk", element.prok_key_prok) };
        }


        /// <summary>
        /// Replaces AktuelleFehlermeldungen with the result of a new ProkPruefung checking this
        /// element, so messages from an earlier element do not carry over.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Prok element)
        {
            AktuelleFehlermeldungen = new ProkPruefung().Pruefe(element);
        }

        #endregion


    }
}
