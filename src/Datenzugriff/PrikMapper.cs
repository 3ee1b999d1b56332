/*
 * Maps rows of the dbo.prik table to Prik objects and back, supplying the SQL text and parameter
 * lists that the inherited DatenMapper<Prik> members work with. The two Definiere methods fill the
 * statement fields, ErzeugeDatenObjektAus turns a read record into an object marked as unchanged,
 * and the two parameter-list methods deliver values whose names must match the placeholders in
 * those statements. Beyond the standard statements it adds a query for the oldest row of a Mandant
 * whose processing status is 0, and an update that writes only the processing status, editor and
 * edit time of one row.
 */
using System;
using System.Data;
using System.Linq;
using ElvoNex.Backend;
using ElvoNex.Implementationen.Edifact;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Klasse PrikMapper.
	/// Diese Klasse implementiert das DatenMapper-Pattern für IPrikMapper.
	/// </summary>
	public class PrikMapper : DatenMapper<Prik>, IPrikMapper
	{
		#region Fields

		/// <summary>
		/// Query text for the earliest created row of a Mandant with prik_status_verarbeitung 0;
		/// set in _DefiniereZusaetzlicheSqlStatements and run by
		/// HoleErstenAktivenKatalogFuerBearbeitung.
		/// </summary>
		protected string _SqlSelectErstenAktivenKatalogFuerBearbeitung;

		protected string _SqlUpdateStatus;

		#endregion

		#region Methods

		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			// Returns only the Mandant column, once per row of that Mandant.
			_SqlSelectKurzliste =
				@"SELECT prik_mandant FROM dbo.prik WHERE prik_mandant = @Mandant";

			// Sorting by prik_erstelldatum ascending and keeping one row makes rows come out
			// oldest first; rows with equal creation time have no fixed order between them in this
			// query.
			_SqlSelectErstenAktivenKatalogFuerBearbeitung =
				@"
SELECT *
  FROM dbo.prik
 WHERE prik_status_verarbeitung = 0 
   AND prik_mandant = @Mandant
 ORDER BY prik_erstelldatum ASC LIMIT 1";

			_SqlUpdateStatus =
				@"
UPDATE dbo.prik
   SET prik_status_verarbeitung = @Status,
       prik_editor = @Editor,
       prik_editdat = @Editdat
 WHERE prik_mandant = @Mandant 
   AND prik_key_prik = @PrikKeyPrik";
		}

		/// <summary>
		/// Returns the earliest unprocessed row as a Prik, or null when the Mandant has none, since
		/// FirstOrDefault yields null for a reference type on an empty result.
		/// </summary>
		public Prik HoleErstenAktivenKatalogFuerBearbeitung(ServerParameter parameter)
		{
			return _FuehreSqlStatementAus(parameter, _SqlSelectErstenAktivenKatalogFuerBearbeitung).FirstOrDefault();
		}

		public void SetzeStatus(ServerParameter serverParameter, EdifactDateiStatus status, Prik prik)
		{
			// The five names match the placeholders of _SqlUpdateStatus. The Mandant is taken from
			// serverParameter, not from prik.prik_mandant, so the row is found by the caller's
			// Mandant plus the Prik key. The enum is cast to int for the status column, and the
			// edit time is the local server time at the moment of the call. A status whose int
			// value is 0 makes the row eligible again for HoleErstenAktivenKatalogFuerBearbeitung.
			IDataParameter[] parameterListe = new IDataParameter[5]
			{
				Abfragen.ErzeugeParameter("@PrikKeyPrik", prik.prik_key_prik), 
				Abfragen.ErzeugeParameter("@Status", (int) status), 
				Abfragen.ErzeugeParameter("@Editor", serverParameter.Editor),
				Abfragen.ErzeugeParameter("@Editdat", DateTime.Now), 
				Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
			};
			// Only the database row changes; the passed prik object keeps its previous
			// prik_status_verarbeitung, prik_editor and prik_editdat values.
			_FuehreSqlStatementAus(serverParameter, parameterListe, _SqlUpdateStatus);
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle =
				@"SELECT * FROM dbo.prik WHERE prik_mandant = @Mandant";

			_SqlSelectEinen =
				@"SELECT * FROM dbo.prik WHERE prik_mandant = @PrikMandant
   AND prik_key_prik = @PrikKeyPrik";

			_SqlDelete =
				@"DELETE FROM dbo.prik WHERE prik_mandant = @PrikMandant
   AND prik_key_prik = @PrikKeyPrik";

			// Every column except the two key columns is overwritten, so an object saved through
			// this statement must carry all current values, not only the changed ones.
			_SqlUpdate =
				@"UPDATE dbo.prik
   SET prik_format = @PrikFormat,
       prik_dateiname = @PrikDateiname,
       prik_ersteller = @PrikErsteller,
       prik_empfaenger = @PrikEmpfaenger,
       prik_erstelldatum = @PrikErstelldatum,
       prik_nachrichtentyp = @PrikNachrichtentyp,
       prik_nachrichtenid = @PrikNachrichtenid,
       prik_nachrichtencode = @PrikNachrichtencode,
       prik_version = @PrikVersion,
       prik_dokumentencode = @PrikDokumentencode,
       prik_dokumentenname = @PrikDokumentenname,
       prik_dokumentennummer = @PrikDokumentennummer,
       prik_gueltig_von = @PrikGueltigVon,
       prik_gueltig_bis = @PrikGueltigBis,
       prik_verfuegbar_von = @PrikVerfuegbarVon,
       prik_verfuegbar_bis = @PrikVerfuegbarBis,
       prik_bemerkung = @PrikBemerkung,
       prik_kataloginfo = @PrikKataloginfo,
       prik_katalognr = @PrikKatalognr,
       prik_gln_lieferant = @PrikGlnLieferant,
       prik_gln_kunde = @PrikGlnKunde,
       prik_gln_hersteller = @PrikGlnHersteller,
       prik_partnerliste = @PrikPartnerliste,
       prik_verkaufsland = @PrikVerkaufsland,
       prik_anlagedatum = @PrikAnlagedatum,
       prik_editor = @PrikEditor,
       prik_editdat = @PrikEditdat,
       prik_status = @PrikStatus,
       prik_status_verarbeitung = @PrikStatusVerarbeitung,
       prik_manuelle_artikel = @PrikManuelleArtikel,
       prik_model_bez_getauscht = @PrikModelBezGetauscht,
       prik_IstSabu = @PrikIstSabu,
       prik_gln_verband = @PrikGlnVerband,
       prik_key_kund = @PrikKeyKund,
       prik_key_import = @PrikKeyImport,
       prik_ecc_catid = @PrikEccCatid,
       prik_kataloggruppe = @PrikKataloggruppe
 WHERE prik_mandant = @PrikMandant
   AND prik_key_prik = @PrikKeyPrik";

			// Column list and VALUES list follow the same order; a new column has to be added
			// here, in _SqlUpdate, in ErzeugeDatenObjektAus and in
			// _ErstelleParameterListeFuerSpeicherung.
			_SqlInsert =
				@"INSERT dbo.prik (prik_mandant, prik_key_prik, prik_format, prik_dateiname,
  prik_ersteller, prik_empfaenger, prik_erstelldatum, prik_nachrichtentyp,
  prik_nachrichtenid, prik_nachrichtencode, prik_version, prik_dokumentencode,
  prik_dokumentenname, prik_dokumentennummer, prik_gueltig_von, prik_gueltig_bis,
  prik_verfuegbar_von, prik_verfuegbar_bis, prik_bemerkung, prik_kataloginfo,
  prik_katalognr, prik_gln_lieferant, prik_gln_kunde, prik_gln_hersteller,
  prik_partnerliste, prik_verkaufsland, prik_anlagedatum, prik_editor,
  prik_editdat, prik_status, prik_status_verarbeitung, prik_manuelle_artikel,
  prik_model_bez_getauscht, prik_IstSabu, prik_gln_verband, prik_key_kund,
  prik_key_import, prik_ecc_catid, prik_kataloggruppe)
VALUES (@PrikMandant, @PrikKeyPrik, @PrikFormat, @PrikDateiname,
  @PrikErsteller, @PrikEmpfaenger, @PrikErstelldatum, @PrikNachrichtentyp,
  @PrikNachrichtenid, @PrikNachrichtencode, @PrikVersion, @PrikDokumentencode,
  @PrikDokumentenname, @PrikDokumentennummer, @PrikGueltigVon, @PrikGueltigBis,
  @PrikVerfuegbarVon, @PrikVerfuegbarBis, @PrikBemerkung, @PrikKataloginfo,
  @PrikKatalognr, @PrikGlnLieferant, @PrikGlnKunde, @PrikGlnHersteller,
  @PrikPartnerliste, @PrikVerkaufsland, @PrikAnlagedatum, @PrikEditor,
  @PrikEditdat, @PrikStatus, @PrikStatusVerarbeitung, @PrikManuelleArtikel,
  @PrikModelBezGetauscht, @PrikIstSabu, @PrikGlnVerband, @PrikKeyKund,
  @PrikKeyImport, @PrikEccCatid, @PrikKataloggruppe)";

			// Deletes all rows of the given Mandant at once, not one catalogue.
			_SqlDeleteFuerFilter =
				@"DELETE FROM dbo.prik WHERE prik_mandant = @Mandant";
		}

		/// <summary>
		/// Only prik_mandant is checked: zero or below throws an ArgumentException without message,
		/// and prik_key_prik is not tested here.
		/// </summary>
		protected override void _PruefeSchluesselFelder(Prik element)
		{
			if (element.prik_mandant <= 0)
			{
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Reads each column by name into the matching property, with the type argument fixing the
		/// type read; the validity and availability dates and the three foreign keys are read as
		/// nullable types, the remaining dates and numbers as plain ones.
		/// </summary>
		public override Prik ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Prik prik = new Prik();
			prik.prik_mandant = _ErmittleWert<byte>(datensatz, "prik_mandant");
			prik.prik_key_prik = _ErmittleWert<int>(datensatz, "prik_key_prik");
			prik.prik_format = _ErmittleWert<string>(datensatz, "prik_format");
			prik.prik_dateiname = _ErmittleWert<string>(datensatz, "prik_dateiname");
			prik.prik_ersteller = _ErmittleWert<string>(datensatz, "prik_ersteller");
			prik.prik_empfaenger = _ErmittleWert<string>(datensatz, "prik_empfaenger");
			prik.prik_erstelldatum = _ErmittleWert<DateTime>(datensatz, "prik_erstelldatum");
			prik.prik_nachrichtentyp = _ErmittleWert<string>(datensatz, "prik_nachrichtentyp");
			prik.prik_nachrichtenid = _ErmittleWert<string>(datensatz, "prik_nachrichtenid");
			prik.prik_nachrichtencode = _ErmittleWert<string>(datensatz, "prik_nachrichtencode");
			prik.prik_version = _ErmittleWert<string>(datensatz, "prik_version");
			prik.prik_dokumentencode = _ErmittleWert<string>(datensatz, "prik_dokumentencode");
			prik.prik_dokumentenname = _ErmittleWert<string>(datensatz, "prik_dokumentenname");
			prik.prik_dokumentennummer = _ErmittleWert<string>(datensatz, "prik_dokumentennummer");
			prik.prik_gueltig_von = _ErmittleWert<DateTime?>(datensatz, "prik_gueltig_von");
			prik.prik_gueltig_bis = _ErmittleWert<DateTime?>(datensatz, "prik_gueltig_bis");
			prik.prik_verfuegbar_von = _ErmittleWert<DateTime?>(datensatz, "prik_verfuegbar_von");
			prik.prik_verfuegbar_bis = _ErmittleWert<DateTime?>(datensatz, "prik_verfuegbar_bis");
			prik.prik_bemerkung = _ErmittleWert<string>(datensatz, "prik_bemerkung");
			prik.prik_kataloginfo = _ErmittleWert<string>(datensatz, "prik_kataloginfo");
			prik.prik_katalognr = _ErmittleWert<string>(datensatz, "prik_katalognr");
			prik.prik_gln_lieferant = _ErmittleWert<string>(datensatz, "prik_gln_lieferant");
			prik.prik_gln_kunde = _ErmittleWert<string>(datensatz, "prik_gln_kunde");
			prik.prik_gln_hersteller = _ErmittleWert<string>(datensatz, "prik_gln_hersteller");
			prik.prik_partnerliste = _ErmittleWert<string>(datensatz, "prik_partnerliste");
			prik.prik_verkaufsland = _ErmittleWert<string>(datensatz, "prik_verkaufsland");
			prik.prik_anlagedatum = _ErmittleWert<DateTime>(datensatz, "prik_anlagedatum");
			prik.prik_editor = _ErmittleWert<short>(datensatz, "prik_editor");
			prik.prik_editdat = _ErmittleWert<DateTime>(datensatz, "prik_editdat");
			prik.prik_status = _ErmittleWert<byte>(datensatz, "prik_status");
			prik.prik_status_verarbeitung = _ErmittleWert<byte>(datensatz, "prik_status_verarbeitung");
			prik.prik_manuelle_artikel = _ErmittleWert<bool>(datensatz, "prik_manuelle_artikel");
			prik.prik_model_bez_getauscht = _ErmittleWert<bool>(datensatz, "prik_model_bez_getauscht");
			prik.prik_IstSabu = _ErmittleWert<bool>(datensatz, "prik_IstSabu");
			prik.prik_gln_verband = _ErmittleWert<string>(datensatz, "prik_gln_verband");
			prik.prik_key_kund = _ErmittleWert<int?>(datensatz, "prik_key_kund");
			prik.prik_key_import = _ErmittleWert<int?>(datensatz, "prik_key_import");
			prik.prik_ecc_catid = _ErmittleWert<int?>(datensatz, "prik_ecc_catid");
			prik.prik_kataloggruppe = _ErmittleWert<string>(datensatz, "prik_kataloggruppe");

			// Marks the new object as unchanged, so that a just-loaded row does not count as a
			// modified element.
			prik.Status = ElementStatus.Unveraendert;
			return prik;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prik element)
		{
			// The names cover every placeholder of _SqlInsert and _SqlUpdate, including both key
			// fields, so the same list fits either statement.
			IDataParameter[] parameterListe =
			{
				Abfragen.ErzeugeParameter("@PrikMandant", element.prik_mandant),
				Abfragen.ErzeugeParameter("@PrikKeyPrik", element.prik_key_prik),
				Abfragen.ErzeugeParameter("@PrikFormat", element.prik_format),
				Abfragen.ErzeugeParameter("@PrikDateiname", element.prik_dateiname),
				Abfragen.ErzeugeParameter("@PrikErsteller", element.prik_ersteller),
				Abfragen.ErzeugeParameter("@PrikEmpfaenger", element.prik_empfaenger),
				Abfragen.ErzeugeParameter("@PrikErstelldatum", element.prik_erstelldatum),
				Abfragen.ErzeugeParameter("@PrikNachrichtentyp", element.prik_nachrichtentyp),
				Abfragen.ErzeugeParameter("@PrikNachrichtenid", element.prik_nachrichtenid),
				Abfragen.ErzeugeParameter("@PrikNachrichtencode", element.prik_nachrichtencode),
				Abfragen.ErzeugeParameter("@PrikVersion", element.prik_version),
				Abfragen.ErzeugeParameter("@PrikDokumentencode", element.prik_dokumentencode),
				Abfragen.ErzeugeParameter("@PrikDokumentenname", element.prik_dokumentenname),
				Abfragen.ErzeugeParameter("@PrikDokumentennummer", element.prik_dokumentennummer),
				Abfragen.ErzeugeParameter("@PrikGueltigVon", element.prik_gueltig_von),
				Abfragen.ErzeugeParameter("@PrikGueltigBis", element.prik_gueltig_bis),
				Abfragen.ErzeugeParameter("@PrikVerfuegbarVon", element.prik_verfuegbar_von),
				Abfragen.ErzeugeParameter("@PrikVerfuegbarBis", element.prik_verfuegbar_bis),
				Abfragen.ErzeugeParameter("@PrikBemerkung", element.prik_bemerkung),
				Abfragen.ErzeugeParameter("@PrikKataloginfo", element.prik_kataloginfo),
				Abfragen.ErzeugeParameter("@PrikKatalognr", element.prik_katalognr),
				Abfragen.ErzeugeParameter("@PrikGlnLieferant", element.prik_gln_lieferant),
				Abfragen.ErzeugeParameter("@PrikGlnKunde", element.prik_gln_kunde),
				Abfragen.ErzeugeParameter("@PrikGlnHersteller", element.prik_gln_hersteller),
				Abfragen.ErzeugeParameter("@PrikPartnerliste", element.prik_partnerliste),
				Abfragen.ErzeugeParameter("@PrikVerkaufsland", element.prik_verkaufsland),
				Abfragen.ErzeugeParameter("@PrikAnlagedatum", element.prik_anlagedatum),
				Abfragen.ErzeugeParameter("@PrikEditor", element.prik_editor),
				Abfragen.ErzeugeParameter("@PrikEditdat", element.prik_editdat),
				Abfragen.ErzeugeParameter("@PrikStatus", element.prik_status),
				Abfragen.ErzeugeParameter("@PrikStatusVerarbeitung", element.prik_status_verarbeitung),
				Abfragen.ErzeugeParameter("@PrikManuelleArtikel", element.prik_manuelle_artikel),
				Abfragen.ErzeugeParameter("@PrikModelBezGetauscht", element.prik_model_bez_getauscht),
				Abfragen.ErzeugeParameter("@PrikIstSabu", element.prik_IstSabu),
				Abfragen.ErzeugeParameter("@PrikGlnVerband", element.prik_gln_verband),
				Abfragen.ErzeugeParameter("@PrikKeyKund", element.prik_key_kund),
				Abfragen.ErzeugeParameter("@PrikKeyImport", element.prik_key_import),
				Abfragen.ErzeugeParameter("@PrikEccCatid", element.prik_ecc_catid),
				Abfragen.ErzeugeParameter("@PrikKataloggruppe", element.prik_kataloggruppe)
			};
			return parameterListe;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prik element)
		{
			// Only the two key values, matching the placeholders of _SqlDelete and
			// _SqlSelectEinen.
			IDataParameter[] parameterListe =
			{
				Abfragen.ErzeugeParameter("@PrikMandant", element.prik_mandant),
				Abfragen.ErzeugeParameter("@PrikKeyPrik", element.prik_key_prik)
			};
			return parameterListe;
		}

		/// <summary>
		/// Replaces AktuelleFehlermeldungen with the result a new PrikPruefung returns for this
		/// element, so earlier messages do not carry over.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Prik element)
		{
			AktuelleFehlermeldungen = new PrikPruefung().Pruefe(element);
		}

		#endregion
	}
}
