/*
 * Maps the thirty-three columns of dbo.wkat to GlobaleDefinitionen.Wkat objects and back by giving
 * DatenMapper its SQL statements, a record reader and parameter lists. Rows are addressed by
 * wkat_key_wkat, which both insert and update take from the element. Every other column appears
 * once in the update, the insert, ErzeugeDatenObjektAus and the save parameter list under matching
 * names. Dates and three integer keys are read as nullable types, except wkat_anlagedatum, which
 * is read as a plain DateTime. Validation is handed to WkatPruefung.
 */
using System.Data;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// <para>Mapper für das Datenbankobjekt Wkat</para>
    /// </summary>
    public class WkatMapper : DatenMapper<global::GlobaleDefinitionen.Wkat>, IWkatMapper
    {
        #region implementierte Methoden
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Selects every column of every row, identical to _SqlSelectAlle.
            _SqlSelectKurzliste = @"SELECT * FROM dbo.wkat ";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle =
@"SELECT * 
  FROM dbo.wkat ";

            // One row is found by wkat_key_wkat alone. The same column bounds _SqlDelete and
            // _SqlUpdate, and the deletion list supplies only its value.
            _SqlSelectEinen =
@"SELECT * 
  FROM dbo.wkat
 WHERE wkat_key_wkat = @WkatKeyWkat";

            _SqlDelete =
@"DELETE
  FROM dbo.wkat
 WHERE wkat_key_wkat = @WkatKeyWkat";

            // Sets thirty-two columns, every one except wkat_key_wkat, which stays the WHERE key.
            // A column added to the table must also be added to the insert, to
            // ErzeugeDatenObjektAus and to the save parameter list, or its value is not written or
            // read. If the element's key matches no row, nothing is updated.
            _SqlUpdate =
@" UPDATE dbo.wkat
   SET wkat_ursprungsland = @WkatUrsprungsland,
       wkat_katalognr = @WkatKatalognr,
       wkat_katalogbez = @WkatKatalogbez,
       wkat_gln = @WkatGln,
       wkat_format = @WkatFormat,
       wkat_dateiname = @WkatDateiname,
       wkat_ersteller = @WkatErsteller,
       wkat_empfaenger = @WkatEmpfaenger,
       wkat_erstelldatum = @WkatErstelldatum,
       wkat_nachrichtentyp = @WkatNachrichtentyp,
       wkat_nachrichtenid = @WkatNachrichtenid,
       wkat_nachrichtencode = @WkatNachrichtencode,
       wkat_version = @WkatVersion,
       wkat_dokumentencode = @WkatDokumentencode,
       wkat_dokumentenname = @WkatDokumentenname,
       wkat_dokumentennummer = @WkatDokumentennummer,
       wkat_gueltig_von = @WkatGueltigVon,
       wkat_gueltig_bis = @WkatGueltigBis,
       wkat_verfuegbar_von = @WkatVerfuegbarVon,
       wkat_verfuegbar_bis = @WkatVerfuegbarBis,
       wkat_bemerkung = @WkatBemerkung,
       wkat_partnerliste = @WkatPartnerliste,
       wkat_verkaufsland = @WkatVerkaufsland,
       wkat_anlagedatum = @WkatAnlagedatum,
       wkat_editdat = @WkatEditdat,
       wkat_herkunft = @WkatHerkunft,
       wkat_IstSabu = @WkatIstSabu,
       wkat_gln_verband = @WkatGlnVerband,
       wkat_key_kund = @WkatKeyKund,
       wkat_key_ekat = @WkatKeyEkat,
       wkat_ecc_catid = @WkatEccCatid,
       wkat_kataloggruppe = @WkatKataloggruppe
 WHERE wkat_key_wkat = @WkatKeyWkat";

            // Inserts all thirty-three columns, including wkat_key_wkat, so the key must be on the
            // element before a new row is saved. The column list and the VALUES list run in the
            // same order, and a shift in either would put values into the wrong columns.
            _SqlInsert =
@"INSERT dbo.wkat
  (wkat_key_wkat, wkat_ursprungsland, wkat_katalognr, wkat_katalogbez,  
  wkat_gln, wkat_format, wkat_dateiname, wkat_ersteller,  
  wkat_empfaenger, wkat_erstelldatum, wkat_nachrichtentyp, wkat_nachrichtenid,  
  wkat_nachrichtencode, wkat_version, wkat_dokumentencode, wkat_dokumentenname,  
  wkat_dokumentennummer, wkat_gueltig_von, wkat_gueltig_bis, wkat_verfuegbar_von,  
  wkat_verfuegbar_bis, wkat_bemerkung, wkat_partnerliste, wkat_verkaufsland,  
  wkat_anlagedatum, wkat_editdat, wkat_herkunft, wkat_IstSabu, wkat_gln_verband,  
  wkat_key_kund, wkat_key_ekat, wkat_ecc_catid, wkat_kataloggruppe)
VALUES (@WkatKeyWkat, @WkatUrsprungsland, @WkatKatalognr, @WkatKatalogbez,  
  @WkatGln, @WkatFormat, @WkatDateiname, @WkatErsteller,  
  @WkatEmpfaenger, @WkatErstelldatum, @WkatNachrichtentyp, @WkatNachrichtenid,  
  @WkatNachrichtencode, @WkatVersion, @WkatDokumentencode, @WkatDokumentenname,  
  @WkatDokumentennummer, @WkatGueltigVon, @WkatGueltigBis, @WkatVerfuegbarVon,  
  @WkatVerfuegbarBis, @WkatBemerkung, @WkatPartnerliste, @WkatVerkaufsland,  
  @WkatAnlagedatum, @WkatEditdat, @WkatHerkunft, @WkatIstSabu, @WkatGlnVerband,  
  @WkatKeyKund, @WkatKeyEkat, @WkatEccCatid, @WkatKataloggruppe)";

            // Has no WHERE clause of its own and ends with a space; executed unchanged it deletes
            // every row of dbo.wkat.
            _SqlDeleteFuerFilter =
@"DELETE 
  FROM dbo.wkat ";
        }

        /// <summary>
        /// Performs no check, so no Wkat is turned away here for its key value, whether zero or
        /// negative.
        /// </summary>
        protected override void _PruefeSchluesselFelder(global::GlobaleDefinitionen.Wkat element)
        {
        }

        public override global::GlobaleDefinitionen.Wkat ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            global::GlobaleDefinitionen.Wkat zuLeffernde = new global::GlobaleDefinitionen.Wkat()
            {
                // The type argument of each read follows the type of its property. Text columns
                // are read as string, wkat_IstSabu as bool and wkat_herkunft as short.
                // wkat_key_kund, wkat_key_ekat and wkat_ecc_catid are read as nullable int, and
                // the dates as nullable DateTime, except wkat_anlagedatum.
                wkat_key_wkat = _ErmittleWert<int>(datensatz, "wkat_key_wkat"),
                wkat_ursprungsland = _ErmittleWert<string>(datensatz, "wkat_ursprungsland"),
                wkat_katalognr = _ErmittleWert<string>(datensatz, "wkat_katalognr"),
                wkat_katalogbez = _ErmittleWert<string>(datensatz, "wkat_katalogbez"),
                wkat_gln = _ErmittleWert<string>(datensatz, "wkat_gln"),
                wkat_format = _ErmittleWert<string>(datensatz, "wkat_format"),
                wkat_dateiname = _ErmittleWert<string>(datensatz, "wkat_dateiname"),
                wkat_ersteller = _ErmittleWert<string>(datensatz, "wkat_ersteller"),
                wkat_empfaenger = _ErmittleWert<string>(datensatz, "wkat_empfaenger"),
                wkat_erstelldatum = _ErmittleWert<System.Nullable<System.DateTime>>(datensatz, "wkat_erstelldatum"),
                wkat_nachrichtentyp = _ErmittleWert<string>(datensatz, "wkat_nachrichtentyp"),
                wkat_nachrichtenid = _ErmittleWert<string>(datensatz, "wkat_nachrichtenid"),
                wkat_nachrichtencode = _ErmittleWert<string>(datensatz, "wkat_nachrichtencode"),
                wkat_version = _ErmittleWert<string>(datensatz, "wkat_version"),
                wkat_dokumentencode = _ErmittleWert<string>(datensatz, "wkat_dokumentencode"),
                wkat_dokumentenname = _ErmittleWert<string>(datensatz, "wkat_dokumentenname"),
                wkat_dokumentennummer = _ErmittleWert<string>(datensatz, "wkat_dokumentennummer"),
                wkat_gueltig_von = _ErmittleWert<System.Nullable<System.DateTime>>(datensatz, "wkat_gueltig_von"),
                wkat_gueltig_bis = _ErmittleWert<System.Nullable<System.DateTime>>(datensatz, "wkat_gueltig_bis"),
                wkat_verfuegbar_von = _ErmittleWert<System.Nullable<System.DateTime>>(datensatz, "wkat_verfuegbar_von"),
                wkat_verfuegbar_bis = _ErmittleWert<System.Nullable<System.DateTime>>(datensatz, "wkat_verfuegbar_bis"),
                wkat_bemerkung = _ErmittleWert<string>(datensatz, "wkat_bemerkung"),
                wkat_partnerliste = _ErmittleWert<string>(datensatz, "wkat_partnerliste"),
                wkat_verkaufsland = _ErmittleWert<string>(datensatz, "wkat_verkaufsland"),
                wkat_anlagedatum = _ErmittleWert<System.DateTime>(datensatz, "wkat_anlagedatum"),
                wkat_editdat = _ErmittleWert<System.Nullable<System.DateTime>>(datensatz, "wkat_editdat"),
                wkat_herkunft = _ErmittleWert<short>(datensatz, "wkat_herkunft"),
                wkat_IstSabu = _ErmittleWert<bool>(datensatz, "wkat_IstSabu"),
                wkat_gln_verband = _ErmittleWert<string>(datensatz, "wkat_gln_verband"),
                wkat_key_kund = _ErmittleWert<System.Nullable<int>>(datensatz, "wkat_key_kund"),
                wkat_key_ekat = _ErmittleWert<System.Nullable<int>>(datensatz, "wkat_key_ekat"),
                wkat_ecc_catid = _ErmittleWert<System.Nullable<int>>(datensatz, "wkat_ecc_catid"),
                wkat_kataloggruppe = _ErmittleWert<string>(datensatz, "wkat_kataloggruppe")
            };
            // The object is marked as loaded only after all thirty-three values are set.
            zuLeffernde.Status = global::GlobaleDefinitionen.ElementStatus.Geladen;
            return zuLeffernde;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(global::GlobaleDefinitionen.Wkat element)
        {
            // Serves both insert and update, which use all thirty-three names. Each value is
            // handed to Abfragen.ErzeugeParameter under its placeholder name, so a name spelled
            // differently here than in the statements leaves that placeholder unmatched.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@WkatKeyWkat", element.wkat_key_wkat),
                Abfragen.ErzeugeParameter("@WkatUrsprungsland", element.wkat_ursprungsland),
                Abfragen.ErzeugeParameter("@WkatKatalognr", element.wkat_katalognr),
                Abfragen.ErzeugeParameter("@WkatKatalogbez", element.wkat_katalogbez),
                Abfragen.ErzeugeParameter("@WkatGln", element.wkat_gln),
                Abfragen.ErzeugeParameter("@WkatFormat", element.wkat_format),
                Abfragen.ErzeugeParameter("@WkatDateiname", element.wkat_dateiname),
                Abfragen.ErzeugeParameter("@WkatErsteller", element.wkat_ersteller),
                Abfragen.ErzeugeParameter("@WkatEmpfaenger", element.wkat_empfaenger),
                Abfragen.ErzeugeParameter("@WkatErstelldatum", element.wkat_erstelldatum),
                Abfragen.ErzeugeParameter("@WkatNachrichtentyp", element.wkat_nachrichtentyp),
                Abfragen.ErzeugeParameter("@WkatNachrichtenid", element.wkat_nachrichtenid),
                Abfragen.ErzeugeParameter("@WkatNachrichtencode", element.wkat_nachrichtencode),
                Abfragen.ErzeugeParameter("@WkatVersion", element.wkat_version),
                Abfragen.ErzeugeParameter("@WkatDokumentencode", element.wkat_dokumentencode),
                Abfragen.ErzeugeParameter("@WkatDokumentenname", element.wkat_dokumentenname),
                Abfragen.ErzeugeParameter("@WkatDokumentennummer", element.wkat_dokumentennummer),
                Abfragen.ErzeugeParameter("@WkatGueltigVon", element.wkat_gueltig_von),
                Abfragen.ErzeugeParameter("@WkatGueltigBis", element.wkat_gueltig_bis),
                Abfragen.ErzeugeParameter("@WkatVerfuegbarVon", element.wkat_verfuegbar_von),
                Abfragen.ErzeugeParameter("@WkatVerfuegbarBis", element.wkat_verfuegbar_bis),
                Abfragen.ErzeugeParameter("@WkatBemerkung", element.wkat_bemerkung),
                Abfragen.ErzeugeParameter("@WkatPartnerliste", element.wkat_partnerliste),
                Abfragen.ErzeugeParameter("@WkatVerkaufsland", element.wkat_verkaufsland),
                Abfragen.ErzeugeParameter("@WkatAnlagedatum", element.wkat_anlagedatum),
                Abfragen.ErzeugeParameter("@WkatEditdat", element.wkat_editdat),
                Abfragen.ErzeugeParameter("@WkatHerkunft", element.wkat_herkunft),
                Abfragen.ErzeugeParameter("@WkatIstSabu", element.wkat_IstSabu),
                Abfragen.ErzeugeParameter("@WkatGlnVerband", element.wkat_gln_verband),
                Abfragen.ErzeugeParameter("@WkatKeyKund", element.wkat_key_kund),
                Abfragen.ErzeugeParameter("@WkatKeyEkat", element.wkat_key_ekat),
                Abfragen.ErzeugeParameter("@WkatEccCatid", element.wkat_ecc_catid),
                Abfragen.ErzeugeParameter("@WkatKataloggruppe", element.wkat_kataloggruppe)
            };
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(global::GlobaleDefinitionen.Wkat element)
        {
            // Deletion needs only the key, the sole placeholder of _SqlDelete.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@WkatKeyWkat", element.wkat_key_wkat)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(global::GlobaleDefinitionen.Wkat element)
        {
            // A new WkatPruefung checks the element, and its result replaces
            // AktuelleFehlermeldungen instead of extending it.
            AktuelleFehlermeldungen = new global::GlobaleDefinitionen.WkatPruefung().Pruefe(element);
        }
        #endregion

    }
}
