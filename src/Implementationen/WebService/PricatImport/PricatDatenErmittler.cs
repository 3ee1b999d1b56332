namespace ElvoNex.Implementationen.WebService.PricatImport
{
	using System.Linq;
	using global::GlobaleDefinitionen;
	using global::GlobaleDefinitionen.Extensions;

	/// <summary>
	/// Fills header and position defaults that the PriCat itself may leave open.
	/// </summary>
	public class PricatDatenErmittler : IPricatDatenErmittler
	{
		private const string _SelviroSeperator = "_";

		/// <summary>
		/// Ermittelt das Verkaufsland, falls es nicht angegeben wurde. <br />
		/// Wird in einer Nicht-FUN-PriCat der Schweizer Franken verwendet, ist es eine Schweizer PriCat. <br />
		/// Bei einer ECC-PriCat wird das Land aus den ersten beiden Zeichen des Dateinamens gelesen. <br />
		/// Bei einer FUN-PriCat wird automatisch Niederlande verwendet, sonst die inländische PriCat. <br />
		/// Positionen ohne Ursprungsland erhalten das Verkaufsland. <br />
		/// </summary>
		public void ErmittleUndSetzeVerkaufsLand(Pricat pricat)
		{
			// The CHF rule only looks at the first position and only runs when the country is
			// null. Whitespace does not count.
			if (pricat.Kopf.prik_verkaufsland == null && pricat.Positionen.Count > 0 && !pricat.Kopf.prik_format.Equals("FUN") && pricat.Positionen.First().prip_ek_waer == "CHF")
			{
				pricat.Kopf.prik_verkaufsland = "CH";
			}

			if (string.IsNullOrWhiteSpace(pricat.Kopf.prik_verkaufsland) && pricat.Kopf.prik_format == "ECC")
			{
				// Example: ECC file "ATkatalog.edi" gives "AT".
				pricat.Kopf.prik_verkaufsland = pricat.Kopf.prik_dateiname.Substring(0, 2);
			}

			if (string.IsNullOrWhiteSpace(pricat.Kopf.prik_verkaufsland) && pricat.Kopf.prik_format.Equals("FUN"))
			{
				pricat.Kopf.prik_verkaufsland = "NL";
			}

			if (string.IsNullOrWhiteSpace(pricat.Kopf.prik_verkaufsland))
			{
				pricat.Kopf.prik_verkaufsland = "DE";
			}

			// Positions that already have an origin country keep it. Only the empty ones get the
			// sales country.
			if (_HabenAllePositionenEinUrsprungsland(pricat))
			{
				return;
			}

			_AktualisiereAllePositionenOhneUrsprungslandMit(pricat);
		}

		private bool _HabenAllePositionenEinUrsprungsland(Pricat pricat)
		{
			return pricat.Positionen.All(x => !string.IsNullOrEmpty(x.prip_ursprungsland));
		}

		private void _AktualisiereAllePositionenOhneUrsprungslandMit(Pricat pricat)
		{
			foreach (Prip pos in pricat.Positionen.Where(pos => string.IsNullOrEmpty(pos.prip_ursprungsland)))
			{
				pos.prip_ursprungsland = pricat.Kopf.prik_verkaufsland;
			}
		}

		/// <summary>
		/// Setzt den Wert der Katalognummer. <br />
		/// Falls keine Katalognummer angegeben wurde, wird die Dokumentennummer verwendet. <br />
		/// Wenn es ein Selviro Pricat ist und hinter dem letzten '_' der Katalognummer eine lfd Nummer steht, <br />
		/// dann wird die Zahl und der '_' entfernt. <br />
		/// </summary>
		public void ErmittleUndSetzeKatalogNr(ServerParameter serverParameter, Pricat pricat)
		{
			// The document number fills in only when the catalogue number is null or empty.
			if (string.IsNullOrEmpty(pricat.Kopf.prik_katalognr))
			{
				pricat.Kopf.prik_katalognr = pricat.Kopf.prik_dokumentennummer;
			}

			pricat.Kopf.prik_katalognr = _EntferneLfdNrAusKatalogNrFuerSelviro(serverParameter, pricat.Kopf.prik_katalognr);
		}

		private string _EntferneLfdNrAusKatalogNrFuerSelviro(ServerParameter serverParameter, string katalogNr)
		{
			if (!serverParameter.IposSelviro || string.IsNullOrEmpty(katalogNr))
			{
				return katalogNr;
			}

			// Example with Selviro on: "ABC_12" has last part "12" and becomes "ABC". If the last
			// part equals the whole number, nothing is removed.
			string lfdNr = katalogNr.LastPartUsingSeparator(_SelviroSeperator);

			if (!lfdNr.Equals(katalogNr))
			{
				return _EntferneSeperatorUndLfdNrAmEnde(katalogNr, lfdNr);
			}

			return katalogNr;
		}

		private string _EntferneSeperatorUndLfdNrAmEnde(string katalogNr, string lfdNr)
		{
			return katalogNr.EntferneAmEnde("_" + lfdNr);
		}

		/// <summary>
		/// After this, verfuegbar_von is filled and verfuegbar_bis never ends before gueltig_bis.
		/// An earlier or missing bis is moved out to gueltig_bis.
		/// </summary>
		public void ErmittleUndSetzeVerfuegbarDatum(Pricat pricat)
		{
			if (pricat.Kopf.prik_verfuegbar_von == null)
			{
				pricat.Kopf.prik_verfuegbar_von = pricat.Kopf.prik_gueltig_von;
			}

			if (pricat.Kopf.prik_verfuegbar_bis == null || (pricat.Kopf.prik_verfuegbar_bis < pricat.Kopf.prik_gueltig_bis))
			{
				pricat.Kopf.prik_verfuegbar_bis = pricat.Kopf.prik_gueltig_bis;
			}
		}
	}
}
