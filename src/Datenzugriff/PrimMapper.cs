/*
 * Maps rows of the dbo.prim table to Prim objects and back for the inherited DatenMapper<Prim>
 * members. One row is identified by the Mandant together with prim_key_prik and prim_key_prip, and
 * each statement addressing a single row matches on all three, while select-all and the filter
 * delete match on the Mandant alone. ErzeugeDatenObjektAus builds objects marked as unchanged, and
 * the parameter-list methods supply names that must match the statement placeholders.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Klasse PrimMapper.
	/// Diese Klasse implementiert das DatenMapper-Pattern für IPrimMapper.
	/// </summary>
	public class PrimMapper : DatenMapper<Prim>, IPrimMapper
	{
		#region Methods

		/// <summary>
		/// Adds only the short-list query, which returns just the Mandant column, once per row of
		/// that Mandant.
		/// </summary>
		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			_SqlSelectKurzliste =
				@"SELECT prim_mandant FROM dbo.prim WHERE prim_mandant = @Mandant";
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle =
				@"SELECT * FROM dbo.prim WHERE prim_mandant = @Mandant";

			// The key has three parts; leaving out prim_key_prip would match every row of one
			// prim_key_prik.
			_SqlSelectEinen =
				@"SELECT * FROM dbo.prim WHERE prim_mandant = @PrimMandant
   AND prim_key_prik = @PrimKeyPrik
   AND prim_key_prip = @PrimKeyPrip";

			_SqlDelete =
				@"DELETE FROM dbo.prim WHERE prim_mandant = @PrimMandant
   AND prim_key_prik = @PrimKeyPrik
   AND prim_key_prip = @PrimKeyPrip";

			// Eight descriptive columns are rewritten; the three key columns only locate the row
			// and cannot be changed through this update.
			_SqlUpdate =
				@" UPDATE dbo.prim
    SET prim_absatz = @PrimAbsatz,
        prim_branche = @PrimBranche,
        prim_erlebnis = @PrimErlebnis,
        prim_form = @PrimForm,
        prim_futter = @PrimFutter,
        prim_lagerplatz = @PrimLagerplatz,
        prim_memo = @PrimMemo,
        prim_sohle = @PrimSohle
 WHERE prim_mandant = @PrimMandant
   AND prim_key_prik = @PrimKeyPrik
   AND prim_key_prip = @PrimKeyPrip";

			// Column and VALUES order correspond; a new column also belongs in _SqlUpdate,
			// ErzeugeDatenObjektAus and _ErstelleParameterListeFuerSpeicherung.
			_SqlInsert =
				@"INSERT dbo.prim (prim_mandant, prim_key_prik, prim_key_prip, prim_absatz,
  prim_branche, prim_erlebnis, prim_form, prim_futter,
  prim_lagerplatz, prim_memo, prim_sohle)
VALUES (@PrimMandant, @PrimKeyPrik, @PrimKeyPrip, @PrimAbsatz,
  @PrimBranche, @PrimErlebnis, @PrimForm, @PrimFutter,
  @PrimLagerplatz, @PrimMemo, @PrimSohle)";

			// Deletes every row of the given Mandant at once.
			_SqlDeleteFuerFilter =
				@"DELETE FROM dbo.prim WHERE prim_mandant = @Mandant";
		}

		/// <summary>
		/// Only prim_mandant is checked: zero or below throws, and neither key part is tested.
		/// </summary>
		protected override void _PruefeSchluesselFelder(Prim element)
		{
			if (element.prim_mandant <= 0)
			{
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Reads the Mandant as byte, both key parts as int and all other columns as string, then
		/// marks the object as unchanged.
		/// </summary>
		public override Prim ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			Prim prim = new Prim();
			prim.prim_mandant = _ErmittleWert<byte>(datensatz, "prim_mandant");
			prim.prim_key_prik = _ErmittleWert<int>(datensatz, "prim_key_prik");
			prim.prim_key_prip = _ErmittleWert<int>(datensatz, "prim_key_prip");
			prim.prim_absatz = _ErmittleWert<string>(datensatz, "prim_absatz");
			prim.prim_branche = _ErmittleWert<string>(datensatz, "prim_branche");
			prim.prim_erlebnis = _ErmittleWert<string>(datensatz, "prim_erlebnis");
			prim.prim_form = _ErmittleWert<string>(datensatz, "prim_form");
			prim.prim_futter = _ErmittleWert<string>(datensatz, "prim_futter");
			prim.prim_lagerplatz = _ErmittleWert<string>(datensatz, "prim_lagerplatz");
			prim.prim_memo = _ErmittleWert<string>(datensatz, "prim_memo");
			prim.prim_sohle = _ErmittleWert<string>(datensatz, "prim_sohle");

			prim.Status = ElementStatus.Unveraendert;
			return prim;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prim element)
		{
			// The names cover every placeholder of _SqlInsert and _SqlUpdate, including all three
			// key parts.
			IDataParameter[] parameterListe =
			{
				Abfragen.ErzeugeParameter("@PrimMandant", element.prim_mandant),
				Abfragen.ErzeugeParameter("@PrimKeyPrik", element.prim_key_prik),
				Abfragen.ErzeugeParameter("@PrimKeyPrip", element.prim_key_prip),
				Abfragen.ErzeugeParameter("@PrimAbsatz", element.prim_absatz),
				Abfragen.ErzeugeParameter("@PrimBranche", element.prim_branche),
				Abfragen.ErzeugeParameter("@PrimErlebnis", element.prim_erlebnis),
				Abfragen.ErzeugeParameter("@PrimForm", element.prim_form),
				Abfragen.ErzeugeParameter("@PrimFutter", element.prim_futter),
				Abfragen.ErzeugeParameter("@PrimLagerplatz", element.prim_lagerplatz),
				Abfragen.ErzeugeParameter("@PrimMemo", element.prim_memo),
				Abfragen.ErzeugeParameter("@PrimSohle", element.prim_sohle)
			};
			return parameterListe;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prim element)
		{
			// The three key parts, matching the placeholders of _SqlDelete and _SqlSelectEinen.
			IDataParameter[] parameterListe =
			{
				Abfragen.ErzeugeParameter("@PrimMandant", element.prim_mandant),
				Abfragen.ErzeugeParameter("@PrimKeyPrik", element.prim_key_prik),
				Abfragen.ErzeugeParameter("@PrimKeyPrip", element.prim_key_prip)
			};
			return parameterListe;
		}

		/// <summary>
		/// Replaces AktuelleFehlermeldungen with the result a new PrimPruefung returns for this
		/// element.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Prim element)
		{
			AktuelleFehlermeldungen = new PrimPruefung().Pruefe(element);
		}

		#endregion
	}
}
