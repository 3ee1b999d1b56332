/*
 * Maps rows of the dbo.prss table to Prss objects and back. One method reads an IDataRecord by
 * column name, two build named parameters for saving and deleting, and two fill the inherited SQL
 * statement fields. A row is addressed by three columns, prss_mandant, prss_key_prsk and
 * prss_key_prss, and every single-row statement filters on all three. Statements that work on a
 * whole Mandant take a parameter named @Mandant, which neither builder supplies.
 */
using System;
using System.Data;

using GlobaleDefinitionen;

// <summary>Enthält die Klasse <see cref="PrssMapper"/>.</summary>
namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Datenmapper für die Datenbanktabelle prss
	/// </summary>
	public class PrssMapper : DatenMapper<Prss>, IPrssMapper
	{
		/// <summary>
		/// Erzeugt ein <see cref="Prss"/>-Objekt anhand des übergebenen Records.
		/// </summary>
		/// <param name="datensatz">Ein <see cref="IDataRecord"/>. Dieser enthält die Daten aus der Datenbank</param>
		/// <returns>Das neu erzeugte <see cref="Prss"/>-Objekt</returns>
		public override Prss ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// Each string literal must equal a column name returned by SELECT *. Each type
			// argument follows its column, for example Int16 for prss_mindestbestellmenge and
			// prss_gesamtmenge, and Boolean for prss_keine_nachlieferung_bei_teillieferung.
			Prss element = new Prss();

			element.prss_mandant = _ErmittleWert<byte>(datensatz, "prss_mandant");
			element.prss_key_prsk = _ErmittleWert<Int32>(datensatz, "prss_key_prsk");
			element.prss_key_prss = _ErmittleWert<Int32>(datensatz, "prss_key_prss");
			element.prss_ean_sortiment = _ErmittleWert<string>(datensatz, "prss_ean_sortiment");
			element.prss_mindestbestellmenge = _ErmittleWert<Int16>(datensatz, "prss_mindestbestellmenge");
			element.prss_gesamtmenge = _ErmittleWert<Int16>(datensatz, "prss_gesamtmenge");
			element.prss_keine_nachlieferung_bei_teillieferung = _ErmittleWert<Boolean>(datensatz, "prss_keine_nachlieferung_bei_teillieferung");
			// The bestellbar and lieferbar ranges are read as DateTime?, so either end may be
			// empty. prss_anlagedatum and prss_editdat are read as plain DateTime.
			element.prss_bestellbar_von = _ErmittleWert<DateTime?>(datensatz, "prss_bestellbar_von");
			element.prss_bestellbar_bis = _ErmittleWert<DateTime?>(datensatz, "prss_bestellbar_bis");
			element.prss_ek_brutto_gesamt = _ErmittleWert<Decimal>(datensatz, "prss_ek_brutto_gesamt");
			element.prss_ek_waer = _ErmittleWert<string>(datensatz, "prss_ek_waer");
			element.prss_anlagedatum = _ErmittleWert<DateTime>(datensatz, "prss_anlagedatum");
			element.prss_editor = _ErmittleWert<short>(datensatz, "prss_editor");
			element.prss_editdat = _ErmittleWert<DateTime>(datensatz, "prss_editdat");
			element.prss_lieferbar_von = _ErmittleWert<DateTime?>(datensatz, "prss_lieferbar_von");
			element.prss_lieferbar_bis = _ErmittleWert<DateTime?>(datensatz, "prss_lieferbar_bis");
			element.prss_aktion = _ErmittleWert<string>(datensatz, "prss_aktion");

			// The status is assigned only after all 17 fields are filled.
			element.Status = ElementStatus.Geladen;
			return element;
		}

		/// <summary>
		/// Definiert die Datenobjekte die in der Datenbank gespeichert werden - alle anderen
		/// </summary>
		/// <param name="element">Das zu persistierende <see cref="Prss"/>-Objekt</param>
		/// <returns>Liste der Parameter</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prss element)
		{
			// The 17 parameters serve both statements. _SqlInsert uses all of them. _SqlUpdate
			// sets the 14 non-key columns and uses the three key parameters in its WHERE clause.
			return new[]
			{
				Abfragen.ErzeugeParameter("@PrssMandant", element.prss_mandant),
				Abfragen.ErzeugeParameter("@PrssKeyPrsk", element.prss_key_prsk),
				Abfragen.ErzeugeParameter("@PrssKeyPrss", element.prss_key_prss),
				Abfragen.ErzeugeParameter("@PrssEanSortiment", element.prss_ean_sortiment),
				Abfragen.ErzeugeParameter("@PrssMindestbestellmenge", element.prss_mindestbestellmenge),
				Abfragen.ErzeugeParameter("@PrssGesamtmenge", element.prss_gesamtmenge),
				Abfragen.ErzeugeParameter("@PrssKeineNachlieferungBeiTeillieferung", element.prss_keine_nachlieferung_bei_teillieferung),
				Abfragen.ErzeugeParameter("@PrssBestellbarVon", element.prss_bestellbar_von),
				Abfragen.ErzeugeParameter("@PrssBestellbarBis", element.prss_bestellbar_bis),
				Abfragen.ErzeugeParameter("@PrssEkBruttoGesamt", element.prss_ek_brutto_gesamt),
				Abfragen.ErzeugeParameter("@PrssEkWaer", element.prss_ek_waer),
				Abfragen.ErzeugeParameter("@PrssAnlagedatum", element.prss_anlagedatum),
				Abfragen.ErzeugeParameter("@PrssEditor", element.prss_editor),
				Abfragen.ErzeugeParameter("@PrssEditdat", element.prss_editdat),
				Abfragen.ErzeugeParameter("@PrssLieferbarVon", element.prss_lieferbar_von),
				Abfragen.ErzeugeParameter("@PrssLieferbarBis", element.prss_lieferbar_bis),
				Abfragen.ErzeugeParameter("@PrssAktion", element.prss_aktion)
			};
		}

		/// <summary>
		/// Definiert die Datenobjekte die in der Datenbank gelöscht werden - alle anderen
		/// </summary>
		/// <param name="element">Das zu löschende <see cref="Prss"/>-Objekt</param>
		/// <returns>Liste der Parameter</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prss element)
		{
			// All three key fields are needed because _SqlDelete filters on each. With Mandant 1,
			// prss_key_prsk 5 and prss_key_prss 2, only rows matching all three values are
			// removed.
			return new[]
			{
				Abfragen.ErzeugeParameter("@PrssMandant", element.prss_mandant),
				Abfragen.ErzeugeParameter("@PrssKeyPrsk", element.prss_key_prsk),
				Abfragen.ErzeugeParameter("@PrssKeyPrss", element.prss_key_prss)
			};
		}

		/// <summary>
		/// Setzt die AktuelleFehlermeldungen für das übergbene Element
		/// </summary>
		/// <param name="element">Das zu prüfende <see cref="Prss"/>-Objekt</param>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Prss element)
		{
			// Each call replaces AktuelleFehlermeldungen with the result of a new PrssPruefung.
			AktuelleFehlermeldungen = new PrssPruefung().Pruefe(element);
		}

		/// <summary>
		/// Prüft die Schlüsselfelder als Mindestvoraussetzung auf Gültigkeit
		/// </summary>
		/// <param name="element">Das zu prüfende ´<see cref="Prss"/>-Objekt</param>
		/// <exception cref="System.ArgumentException">Einer der Schlüsselfelder enthält einen ungültigen Wert</exception>
		protected override void _PruefeSchluesselFelder(Prss element)
		{
			// Only prss_mandant is tested. A byte cannot be negative, so this throws only for 0,
			// and key values such as prss_key_prss 0 pass.
			if (element.prss_mandant <= 0
			)
				throw new ArgumentException();
		}

		/// <summary>
		/// Definiert einige zusätzliche sql-Abfragen die vom generierten Code nicht erfasst werden
		/// </summary>
		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			// Returns only the prss_mandant column for each row of the Mandant given as @Mandant.
			_SqlSelectKurzliste =
				@"SELECT prss_mandant " +
				@"FROM dbo.prss " +
				@"WHERE prss_mandant  = @Mandant";

		}

		/// <summary>
		/// Definiert alle generierten SQL-Abfragen
		/// </summary>
		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle =
				@"SELECT * FROM dbo.prss " +
				@"WHERE prss_mandant = @Mandant";
		
			// Looks up one row by all three key columns, with the same placeholders as _SqlDelete
			// and _SqlUpdate.
			_SqlSelectEinen = 
				@"SELECT * FROM dbo.prss " +
				@"WHERE prss_mandant        = @PrssMandant " +
				@"  AND prss_key_prsk       = @PrssKeyPrsk " +
				@"  AND prss_key_prss       = @PrssKeyPrss";
		
			_SqlDelete = 
				@"DELETE FROM dbo.prss " + 
				@"WHERE prss_mandant        = @PrssMandant " +
				@"  AND prss_key_prsk       = @PrssKeyPrsk " +
				@"  AND prss_key_prss       = @PrssKeyPrss";
		
			// Keys appear only in WHERE, so an update leaves all three key columns unchanged. The
			// multi-line verbatim part sends its line breaks and spaces as SQL whitespace.
			_SqlUpdate = 
				@" UPDATE dbo.prss "+ 
				@"    SET prss_ean_sortiment       = @PrssEanSortiment,
        prss_mindestbestellmenge       = @PrssMindestbestellmenge,
        prss_gesamtmenge       = @PrssGesamtmenge,
        prss_keine_nachlieferung_bei_teillieferung       = @PrssKeineNachlieferungBeiTeillieferung,
        prss_bestellbar_von       = @PrssBestellbarVon,
        prss_bestellbar_bis       = @PrssBestellbarBis,
        prss_ek_brutto_gesamt       = @PrssEkBruttoGesamt,
        prss_ek_waer       = @PrssEkWaer,
        prss_anlagedatum       = @PrssAnlagedatum,
        prss_editor       = @PrssEditor,
        prss_editdat       = @PrssEditdat,
        prss_lieferbar_von       = @PrssLieferbarVon,
        prss_lieferbar_bis       = @PrssLieferbarBis,
        prss_aktion       = @PrssAktion " + 
				@"WHERE prss_mandant        = @PrssMandant " +
				@"  AND prss_key_prsk       = @PrssKeyPrsk " +
				@"  AND prss_key_prss       = @PrssKeyPrss";
		
			// Lists 17 columns and 17 placeholders in matching order. A new column must be added
			// here, in the SET list, in the parameter array and in ErzeugeDatenObjektAus.
			_SqlInsert = 
				@"INSERT dbo.prss (
	prss_mandant,
	prss_key_prsk,
	prss_key_prss,
	prss_ean_sortiment,
	prss_mindestbestellmenge,
	prss_gesamtmenge,
	prss_keine_nachlieferung_bei_teillieferung,
	prss_bestellbar_von,
	prss_bestellbar_bis,
	prss_ek_brutto_gesamt,
	prss_ek_waer,
	prss_anlagedatum,
	prss_editor,
	prss_editdat,
	prss_lieferbar_von,
	prss_lieferbar_bis,
	prss_aktion
) VALUES (
	@PrssMandant,
	@PrssKeyPrsk,
	@PrssKeyPrss,
	@PrssEanSortiment,
	@PrssMindestbestellmenge,
	@PrssGesamtmenge,
	@PrssKeineNachlieferungBeiTeillieferung,
	@PrssBestellbarVon,
	@PrssBestellbarBis,
	@PrssEkBruttoGesamt,
	@PrssEkWaer,
	@PrssAnlagedatum,
	@PrssEditor,
	@PrssEditdat,
	@PrssLieferbarVon,
	@PrssLieferbarBis,
	@PrssAktion
	)";

			// Removes all rows of one Mandant, across every prss_key_prsk and prss_key_prss value.
			_SqlDeleteFuerFilter = "DELETE FROM dbo.prss WHERE prss_mandant = @Mandant";
		}



	}
}
