using System;
using System.Data;

using GlobaleDefinitionen;

// <summary>Enthält die Klasse <see cref="PrspMapper"/>.</summary>
namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Datenmapper für die Datenbanktabelle prsp
	/// </summary>
	public class PrspMapper : DatenMapper<Prsp>, IPrspMapper
	{
		/// <summary>
		/// Erzeugt ein <see cref="Prsp"/>-Objekt anhand des übergebenen Records.
		/// </summary>
		/// <param name="datensatz">Ein <see cref="IDataRecord"/>. Dieser enthält die Daten aus der Datenbank</param>
		/// <returns>Das neu erzeugte <see cref="Prsp"/>-Objekt</returns>
		public override Prsp ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Prsp element = new Prsp();

			element.prsp_mandant = _ErmittleWert<byte>(datensatz, "prsp_mandant");
			element.prsp_key_prsk = _ErmittleWert<Int32>(datensatz, "prsp_key_prsk");
			element.prsp_key_prss = _ErmittleWert<Int32>(datensatz, "prsp_key_prss");
			element.prsp_key_prsp = _ErmittleWert<Int32>(datensatz, "prsp_key_prsp");
			element.prsp_ean_position = _ErmittleWert<string>(datensatz, "prsp_ean_position");
			element.prsp_menge = _ErmittleWert<Int32>(datensatz, "prsp_menge");
			// prsp_ek_brutto is read as a non-nullable Decimal, unlike the nullable VAT rate of
			// the header.
			element.prsp_ek_brutto = _ErmittleWert<Decimal>(datensatz, "prsp_ek_brutto");
			element.prsp_ek_waer = _ErmittleWert<string>(datensatz, "prsp_ek_waer");
			element.prsp_anlagedatum = _ErmittleWert<DateTime>(datensatz, "prsp_anlagedatum");
			element.prsp_editor = _ErmittleWert<short>(datensatz, "prsp_editor");
			element.prsp_editdat = _ErmittleWert<DateTime>(datensatz, "prsp_editdat");
			element.prsp_aktion = _ErmittleWert<string>(datensatz, "prsp_aktion");

			element.Status = ElementStatus.Geladen;
			return element;
		}

		/// <summary>
		/// Definiert die Datenobjekte die in der Datenbank gespeichert werden - alle anderen
		/// </summary>
		/// <param name="element">Das zu persistierende <see cref="Prsp"/>-Objekt</param>
		/// <returns>Liste der Parameter</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prsp element)
		{
			// These parameters are shared by _SqlInsert and _SqlUpdate, so each name must match
			// the placeholders in both statements.
			return new[]
			{
				Abfragen.ErzeugeParameter("@PrspMandant", element.prsp_mandant),
				Abfragen.ErzeugeParameter("@PrspKeyPrsk", element.prsp_key_prsk),
				Abfragen.ErzeugeParameter("@PrspKeyPrss", element.prsp_key_prss),
				Abfragen.ErzeugeParameter("@PrspKeyPrsp", element.prsp_key_prsp),
				Abfragen.ErzeugeParameter("@PrspEanPosition", element.prsp_ean_position),
				Abfragen.ErzeugeParameter("@PrspMenge", element.prsp_menge),
				Abfragen.ErzeugeParameter("@PrspEkBrutto", element.prsp_ek_brutto),
				Abfragen.ErzeugeParameter("@PrspEkWaer", element.prsp_ek_waer),
				Abfragen.ErzeugeParameter("@PrspAnlagedatum", element.prsp_anlagedatum),
				Abfragen.ErzeugeParameter("@PrspEditor", element.prsp_editor),
				Abfragen.ErzeugeParameter("@PrspEditdat", element.prsp_editdat),
				Abfragen.ErzeugeParameter("@PrspAktion", element.prsp_aktion)
			};
		}

		/// <summary>
		/// Definiert die Datenobjekte die in der Datenbank gelöscht werden - alle anderen
		/// </summary>
		/// <param name="element">Das zu löschende <see cref="Prsp"/>-Objekt</param>
		/// <returns>Liste der Parameter</returns>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prsp element)
		{
			// These four parameters together identify a single position. Leaving one out would
			// leave its placeholder in the WHERE clauses of _SqlDelete and _SqlSelectEinen without
			// a value.
			return new[]
			{
				Abfragen.ErzeugeParameter("@PrspMandant", element.prsp_mandant),
				Abfragen.ErzeugeParameter("@PrspKeyPrsk", element.prsp_key_prsk),
				Abfragen.ErzeugeParameter("@PrspKeyPrss", element.prsp_key_prss),
				Abfragen.ErzeugeParameter("@PrspKeyPrsp", element.prsp_key_prsp)
			};
		}

		/// <summary>
		/// Setzt die AktuelleFehlermeldungen für das übergbene Element
		/// </summary>
		/// <param name="element">Das zu prüfende <see cref="Prsp"/>-Objekt</param>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Prsp element)
		{
			AktuelleFehlermeldungen = new PrspPruefung().Pruefe(element);
		}

		/// <summary>
		/// Prüft die Schlüsselfelder als Mindestvoraussetzung auf Gültigkeit
		/// </summary>
		/// <param name="element">Das zu prüfende ´<see cref="Prsp"/>-Objekt</param>
		/// <exception cref="System.ArgumentException">Einer der Schlüsselfelder enthält einen ungültigen Wert</exception>
		protected override void _PruefeSchluesselFelder(Prsp element)
		{
			// The key is three-part: header key, assortment key and position key. Only the client
			// and the position key are checked here, and a value of 0 is rejected for either.
			// prsp_key_prsk and prsp_key_prss may still be 0.
			if (element.prsp_mandant <= 0
				|| element.prsp_key_prsp <= 0
			)
				throw new ArgumentException();
		}

		/// <summary>
		/// Definiert einige zusätzliche sql-Abfragen die vom generierten Code nicht erfasst werden
		/// </summary>
		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			_SqlSelectKurzliste =
				@"SELECT prsp_mandant " +
				@"FROM dbo.prsp " +
				@"WHERE prsp_mandant  = @Mandant";

		}

		/// <summary>
		/// Definiert alle generierten SQL-Abfragen
		/// </summary>
		protected override void _DefiniereGenerierteSqlStatements()
		{
			// Filters on @Mandant only, so every position of every catalog of the client is
			// returned.
			_SqlSelectAlle =
				@"SELECT * FROM dbo.prsp " +
				@"WHERE prsp_mandant = @Mandant";
		
			_SqlSelectEinen = 
				@"SELECT * FROM dbo.prsp " +
				@"WHERE prsp_mandant        = @PrspMandant " +
				@"  AND prsp_key_prsk       = @PrspKeyPrsk " +
				@"  AND prsp_key_prss       = @PrspKeyPrss " +
				@"  AND prsp_key_prsp       = @PrspKeyPrsp";
		
			_SqlDelete = 
				@"DELETE FROM dbo.prsp " + 
				@"WHERE prsp_mandant        = @PrspMandant " +
				@"  AND prsp_key_prsk       = @PrspKeyPrsk " +
				@"  AND prsp_key_prss       = @PrspKeyPrss " +
				@"  AND prsp_key_prsp       = @PrspKeyPrsp";
		
			// The four key columns are only compared, never set, so an update cannot move a
			// position under another header or assortment.
			_SqlUpdate = 
				@" UPDATE dbo.prsp "+ 
				@"    SET prsp_ean_position       = @PrspEanPosition,
        prsp_menge       = @PrspMenge,
        prsp_ek_brutto       = @PrspEkBrutto,
        prsp_ek_waer       = @PrspEkWaer,
        prsp_anlagedatum       = @PrspAnlagedatum,
        prsp_editor       = @PrspEditor,
        prsp_editdat       = @PrspEditdat,
        prsp_aktion       = @PrspAktion " + 
				@"WHERE prsp_mandant        = @PrspMandant " +
				@"  AND prsp_key_prsk       = @PrspKeyPrsk " +
				@"  AND prsp_key_prss       = @PrspKeyPrss " +
				@"  AND prsp_key_prsp       = @PrspKeyPrsp";
		
			_SqlInsert = 
				@"INSERT dbo.prsp (
	prsp_mandant,
	prsp_key_prsk,
	prsp_key_prss,
	prsp_key_prsp,
	prsp_ean_position,
	prsp_menge,
	prsp_ek_brutto,
	prsp_ek_waer,
	prsp_anlagedatum,
	prsp_editor,
	prsp_editdat,
	prsp_aktion
) VALUES (
	@PrspMandant,
	@PrspKeyPrsk,
	@PrspKeyPrss,
	@PrspKeyPrsp,
	@PrspEanPosition,
	@PrspMenge,
	@PrspEkBrutto,
	@PrspEkWaer,
	@PrspAnlagedatum,
	@PrspEditor,
	@PrspEditdat,
	@PrspAktion
	)";

			// Deletes all positions of the client, whatever header or assortment they belong to.
			_SqlDeleteFuerFilter = "DELETE FROM dbo.prsp WHERE prsp_mandant = @Mandant";
		}



	}
}
