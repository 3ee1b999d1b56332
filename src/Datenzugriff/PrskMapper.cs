/*
 * Maps rows of the dbo.prsk table to Prsk objects and back. ErzeugeDatenObjektAus turns one
 * IDataRecord into a Prsk marked as Geladen. The two parameter builders turn a Prsk into named
 * parameters. The two SQL definition methods fill the inherited statement fields, whose
 * placeholders must match those parameter names. A single row is addressed by prsk_mandant
 * together with prsk_key_prsk. The statements that filter by Mandant alone expect a parameter
 * named @Mandant, which neither builder supplies. Renaming a column or parameter means changing
 * the reader, the builder and the SQL text together.
 */
using System;
using System.Data;

using GlobaleDefinitionen;

// <summary>Enthält die Klasse <see cref="PrskMapper"/>.</summary>
namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Datenmapper für die Datenbanktabelle prsk
	/// </summary>
	public class PrskMapper : DatenMapper<Prsk>, IPrskMapper
	{
		/// <summary>
		/// Erzeugt ein <see cref="Prsk"/>-Objekt anhand des übergebenen Records.
		/// </summary>
		/// <param name="datensatz">Ein <see cref="IDataRecord"/>. Dieser enthält die Daten aus der Datenbank</param>
		/// <returns>Das neu erzeugte <see cref="Prsk"/>-Objekt</returns>
		public override Prsk ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// A new object is filled field by field. Each string literal below must equal the
			// column name returned by the SELECT * statements, and each type argument must fit its
			// column, for example byte for prsk_mandant and short for prsk_editor.
			Prsk element = new Prsk();

			element.prsk_mandant = _ErmittleWert<byte>(datensatz, "prsk_mandant");
			element.prsk_key_prsk = _ErmittleWert<Int32>(datensatz, "prsk_key_prsk");
			element.prsk_format = _ErmittleWert<string>(datensatz, "prsk_format");
			element.prsk_dateiname = _ErmittleWert<string>(datensatz, "prsk_dateiname");
			element.prsk_ersteller = _ErmittleWert<string>(datensatz, "prsk_ersteller");
			element.prsk_empfaenger = _ErmittleWert<string>(datensatz, "prsk_empfaenger");
			element.prsk_erstelldatum = _ErmittleWert<DateTime>(datensatz, "prsk_erstelldatum");
			element.prsk_nachrichtentyp = _ErmittleWert<string>(datensatz, "prsk_nachrichtentyp");
			element.prsk_nachrichtenid = _ErmittleWert<string>(datensatz, "prsk_nachrichtenid");
			element.prsk_nachrichtencode = _ErmittleWert<string>(datensatz, "prsk_nachrichtencode");
			element.prsk_version = _ErmittleWert<string>(datensatz, "prsk_version");
			element.prsk_dokumentencode = _ErmittleWert<string>(datensatz, "prsk_dokumentencode");
			element.prsk_dokumentenname = _ErmittleWert<string>(datensatz, "prsk_dokumentenname");
			element.prsk_dokumentennummer = _ErmittleWert<string>(datensatz, "prsk_dokumentennummer");
			// These four dates and prsk_mwst_proz are the only nullable value-type targets in this
			// method, so they can stay empty on the object. Every other date, namely
			// prsk_erstelldatum, prsk_anlagedatum and prsk_editdat, is read as plain DateTime.
			element.prsk_gueltig_von = _ErmittleWert<DateTime?>(datensatz, "prsk_gueltig_von");
			element.prsk_gueltig_bis = _ErmittleWert<DateTime?>(datensatz, "prsk_gueltig_bis");
			element.prsk_verfuegbar_von = _ErmittleWert<DateTime?>(datensatz, "prsk_verfuegbar_von");
			element.prsk_verfuegbar_bis = _ErmittleWert<DateTime?>(datensatz, "prsk_verfuegbar_bis");
			element.prsk_bemerkung = _ErmittleWert<string>(datensatz, "prsk_bemerkung");
			element.prsk_kataloginfo = _ErmittleWert<string>(datensatz, "prsk_kataloginfo");
			element.prsk_katalognr = _ErmittleWert<string>(datensatz, "prsk_katalognr");
			element.prsk_gln_lieferant = _ErmittleWert<string>(datensatz, "prsk_gln_lieferant");
			element.prsk_gln_kunde = _ErmittleWert<string>(datensatz, "prsk_gln_kunde");
			element.prsk_gln_hersteller = _ErmittleWert<string>(datensatz, "prsk_gln_hersteller");
			element.prsk_partnerliste = _ErmittleWert<string>(datensatz, "prsk_partnerliste");
			element.prsk_verkaufsland = _ErmittleWert<string>(datensatz, "prsk_verkaufsland");
			element.prsk_anlagedatum = _ErmittleWert<DateTime>(datensatz, "prsk_anlagedatum");
			element.prsk_editor = _ErmittleWert<short>(datensatz, "prsk_editor");
			element.prsk_editdat = _ErmittleWert<DateTime>(datensatz, "prsk_editdat");
			// Read as Decimal?, so this value may be absent on the object.
			element.prsk_mwst_proz = _ErmittleWert<Decimal?>(datensatz, "prsk_mwst_proz");

			// The status is set last, so an object is marked Geladen only once all 30 fields have
			// been assigned.
			element.Status = ElementStatus.Geladen;
			return element;
		}

		/// <summary>
		/// Definiert die Datenobjekte die in der Datenbank gespeichert werden - alle anderen
		/// </summary>
		/// <param name="element">Das zu persistierende <see cref="Prsk"/>-Objekt</param>
		/// <returns>Liste der Parameter</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prsk element)
		{
			// One array serves both insert and update. _SqlInsert uses all 30 parameters.
			// _SqlUpdate uses the 28 non-key ones in its SET list and @PrskMandant and
			// @PrskKeyPrsk in its WHERE clause. Each name here must match a placeholder in that
			// SQL text exactly.
			return new[]
			{
				Abfragen.ErzeugeParameter("@PrskMandant", element.prsk_mandant),
				Abfragen.ErzeugeParameter("@PrskKeyPrsk", element.prsk_key_prsk),
				Abfragen.ErzeugeParameter("@PrskFormat", element.prsk_format),
				Abfragen.ErzeugeParameter("@PrskDateiname", element.prsk_dateiname),
				Abfragen.ErzeugeParameter("@PrskErsteller", element.prsk_ersteller),
				Abfragen.ErzeugeParameter("@PrskEmpfaenger", element.prsk_empfaenger),
				Abfragen.ErzeugeParameter("@PrskErstelldatum", element.prsk_erstelldatum),
				Abfragen.ErzeugeParameter("@PrskNachrichtentyp", element.prsk_nachrichtentyp),
				Abfragen.ErzeugeParameter("@PrskNachrichtenid", element.prsk_nachrichtenid),
				Abfragen.ErzeugeParameter("@PrskNachrichtencode", element.prsk_nachrichtencode),
				Abfragen.ErzeugeParameter("@PrskVersion", element.prsk_version),
				Abfragen.ErzeugeParameter("@PrskDokumentencode", element.prsk_dokumentencode),
				Abfragen.ErzeugeParameter("@PrskDokumentenname", element.prsk_dokumentenname),
				Abfragen.ErzeugeParameter("@PrskDokumentennummer", element.prsk_dokumentennummer),
				Abfragen.ErzeugeParameter("@PrskGueltigVon", element.prsk_gueltig_von),
				Abfragen.ErzeugeParameter("@PrskGueltigBis", element.prsk_gueltig_bis),
				Abfragen.ErzeugeParameter("@PrskVerfuegbarVon", element.prsk_verfuegbar_von),
				Abfragen.ErzeugeParameter("@PrskVerfuegbarBis", element.prsk_verfuegbar_bis),
				Abfragen.ErzeugeParameter("@PrskBemerkung", element.prsk_bemerkung),
				Abfragen.ErzeugeParameter("@PrskKataloginfo", element.prsk_kataloginfo),
				Abfragen.ErzeugeParameter("@PrskKatalognr", element.prsk_katalognr),
				Abfragen.ErzeugeParameter("@PrskGlnLieferant", element.prsk_gln_lieferant),
				Abfragen.ErzeugeParameter("@PrskGlnKunde", element.prsk_gln_kunde),
				Abfragen.ErzeugeParameter("@PrskGlnHersteller", element.prsk_gln_hersteller),
				Abfragen.ErzeugeParameter("@PrskPartnerliste", element.prsk_partnerliste),
				Abfragen.ErzeugeParameter("@PrskVerkaufsland", element.prsk_verkaufsland),
				Abfragen.ErzeugeParameter("@PrskAnlagedatum", element.prsk_anlagedatum),
				Abfragen.ErzeugeParameter("@PrskEditor", element.prsk_editor),
				Abfragen.ErzeugeParameter("@PrskEditdat", element.prsk_editdat),
				Abfragen.ErzeugeParameter("@PrskMwstProz", element.prsk_mwst_proz)
			};
		}

		/// <summary>
		/// Definiert die Datenobjekte die in der Datenbank gelöscht werden - alle anderen
		/// </summary>
		/// <param name="element">Das zu löschende <see cref="Prsk"/>-Objekt</param>
		/// <returns>Liste der Parameter</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prsk element)
		{
			// Only the two key fields are passed, matching the placeholders of _SqlDelete. For
			// example, Mandant 1 and key 42 remove the rows whose prsk_mandant is 1 and
			// prsk_key_prsk is 42.
			return new[]
			{
				Abfragen.ErzeugeParameter("@PrskMandant", element.prsk_mandant),
				Abfragen.ErzeugeParameter("@PrskKeyPrsk", element.prsk_key_prsk)
			};
		}

		/// <summary>
		/// Setzt die AktuelleFehlermeldungen für das übergbene Element
		/// </summary>
		/// <param name="element">Das zu prüfende <see cref="Prsk"/>-Objekt</param>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Prsk element)
		{
			// Each call replaces AktuelleFehlermeldungen with the result of a new PrskPruefung, so
			// messages from an earlier element do not carry over.
			AktuelleFehlermeldungen = new PrskPruefung().Pruefe(element);
		}

		/// <summary>
		/// Prüft die Schlüsselfelder als Mindestvoraussetzung auf Gültigkeit
		/// </summary>
		/// <param name="element">Das zu prüfende ´<see cref="Prsk"/>-Objekt</param>
		/// <exception cref="System.ArgumentException">Einer der Schlüsselfelder enthält einen ungültigen Wert</exception>
		protected override void _PruefeSchluesselFelder(Prsk element)
		{
			// Only prsk_mandant is checked, and since it is a byte, <= 0 means exactly 0. A
			// Mandant of 0 throws an ArgumentException without a message, while a Mandant of 1
			// with prsk_key_prsk 0 passes this check.
			if (element.prsk_mandant <= 0
			)
				throw new ArgumentException();
		}

		/// <summary>
		/// Definiert einige zusätzliche sql-Abfragen die vom generierten Code nicht erfasst werden
		/// </summary>
		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			// Selects only the prsk_mandant column, one row per record of the given Mandant. It is
			// bound by @Mandant rather than @PrskMandant.
			_SqlSelectKurzliste =
				@"SELECT prsk_mandant " +
				@"FROM dbo.prsk " +
				@"WHERE prsk_mandant  = @Mandant";

		}

		/// <summary>
		/// Definiert alle generierten SQL-Abfragen
		/// </summary>
		protected override void _DefiniereGenerierteSqlStatements()
		{
			// SELECT * returns every column, and ErzeugeDatenObjektAus reads by column name, so
			// the column order in the table does not matter. Like _SqlDeleteFuerFilter, this
			// statement takes @Mandant.
			_SqlSelectAlle =
				@"SELECT * FROM dbo.prsk " +
				@"WHERE prsk_mandant = @Mandant";
		
			// Addresses one row by the same two key columns as _SqlDelete and _SqlUpdate, so the
			// parameters from either builder contain what it needs.
			_SqlSelectEinen = 
				@"SELECT * FROM dbo.prsk " +
				@"WHERE prsk_mandant        = @PrskMandant " +
				@"  AND prsk_key_prsk       = @PrskKeyPrsk";
		
			_SqlDelete = 
				@"DELETE FROM dbo.prsk " + 
				@"WHERE prsk_mandant        = @PrskMandant " +
				@"  AND prsk_key_prsk       = @PrskKeyPrsk";
		
			// The key columns appear only in the WHERE clause, so an update can never change
			// prsk_mandant or prsk_key_prsk; changing a key takes a delete and an insert. The SET
			// list is a verbatim string spanning several lines, so its line breaks and spaces are
			// sent as SQL whitespace.
			_SqlUpdate = 
				@" UPDATE dbo.prsk "+ 
				@"    SET prsk_format       = @PrskFormat,
        prsk_dateiname       = @PrskDateiname,
        prsk_ersteller       = @PrskErsteller,
        prsk_empfaenger       = @PrskEmpfaenger,
        prsk_erstelldatum       = @PrskErstelldatum,
        prsk_nachrichtentyp       = @PrskNachrichtentyp,
        prsk_nachrichtenid       = @PrskNachrichtenid,
        prsk_nachrichtencode       = @PrskNachrichtencode,
        prsk_version       = @PrskVersion,
        prsk_dokumentencode       = @PrskDokumentencode,
        prsk_dokumentenname       = @PrskDokumentenname,
        prsk_dokumentennummer       = @PrskDokumentennummer,
        prsk_gueltig_von       = @PrskGueltigVon,
        prsk_gueltig_bis       = @PrskGueltigBis,
        prsk_verfuegbar_von       = @PrskVerfuegbarVon,
        prsk_verfuegbar_bis       = @PrskVerfuegbarBis,
        prsk_bemerkung       = @PrskBemerkung,
        prsk_kataloginfo       = @PrskKataloginfo,
        prsk_katalognr       = @PrskKatalognr,
        prsk_gln_lieferant       = @PrskGlnLieferant,
        prsk_gln_kunde       = @PrskGlnKunde,
        prsk_gln_hersteller       = @PrskGlnHersteller,
        prsk_partnerliste       = @PrskPartnerliste,
        prsk_verkaufsland       = @PrskVerkaufsland,
        prsk_anlagedatum       = @PrskAnlagedatum,
        prsk_editor       = @PrskEditor,
        prsk_editdat       = @PrskEditdat,
        prsk_mwst_proz       = @PrskMwstProz " + 
				@"WHERE prsk_mandant        = @PrskMandant " +
				@"  AND prsk_key_prsk       = @PrskKeyPrsk";
		
			// Columns and placeholders are listed in the same order, 30 of each. A new column has
			// to be added to both lists, to the SET list, to the parameter array and to
			// ErzeugeDatenObjektAus.
			_SqlInsert = 
				@"INSERT dbo.prsk (
	prsk_mandant,
	prsk_key_prsk,
	prsk_format,
	prsk_dateiname,
	prsk_ersteller,
	prsk_empfaenger,
	prsk_erstelldatum,
	prsk_nachrichtentyp,
	prsk_nachrichtenid,
	prsk_nachrichtencode,
	prsk_version,
	prsk_dokumentencode,
	prsk_dokumentenname,
	prsk_dokumentennummer,
	prsk_gueltig_von,
	prsk_gueltig_bis,
	prsk_verfuegbar_von,
	prsk_verfuegbar_bis,
	prsk_bemerkung,
	prsk_kataloginfo,
	prsk_katalognr,
	prsk_gln_lieferant,
	prsk_gln_kunde,
	prsk_gln_hersteller,
	prsk_partnerliste,
	prsk_verkaufsland,
	prsk_anlagedatum,
	prsk_editor,
	prsk_editdat,
	prsk_mwst_proz
) VALUES (
	@PrskMandant,
	@PrskKeyPrsk,
	@PrskFormat,
	@PrskDateiname,
	@PrskErsteller,
	@PrskEmpfaenger,
	@PrskErstelldatum,
	@PrskNachrichtentyp,
	@PrskNachrichtenid,
	@PrskNachrichtencode,
	@PrskVersion,
	@PrskDokumentencode,
	@PrskDokumentenname,
	@PrskDokumentennummer,
	@PrskGueltigVon,
	@PrskGueltigBis,
	@PrskVerfuegbarVon,
	@PrskVerfuegbarBis,
	@PrskBemerkung,
	@PrskKataloginfo,
	@PrskKatalognr,
	@PrskGlnLieferant,
	@PrskGlnKunde,
	@PrskGlnHersteller,
	@PrskPartnerliste,
	@PrskVerkaufsland,
	@PrskAnlagedatum,
	@PrskEditor,
	@PrskEditdat,
	@PrskMwstProz
	)";

			// Deletes every row of the given Mandant in one statement, whatever its prsk_key_prsk.
			_SqlDeleteFuerFilter = "DELETE FROM dbo.prsk WHERE prsk_mandant = @Mandant";
		}



	}
}
