/*
 * Fills missing and near-empty delivery and order date ranges of a catalog article from its
 * catalog. The catalog range uses the gueltig dates and falls back to the verfuegbar dates. Null
 * article dates are filled from it first; then each article range whose end lies at most one whole
 * day after its start is replaced by the catalog range.
 */
namespace ElvoNex.Implementationen.WebService
{
  using System;

  using Globaledefinitionen;
  using global::GlobaleDefinitionen;
  using GlobaleDefinitionen.WebService;

  using global::Implementationen;

  public class WsKatalogArtikelDatumsKorrigierer : IWsKatalogArtikelDatumsKorrigierer
	{

		public void KorrigiereDatumsWerte( Wkat wsKatalog, Waka waka )
		{
			_PruefeParameter( wsKatalog, waka );

			// The checks in _PruefeParameter ensure at least one value for each end, so both ends
			// are set here.
			var gueltigVon = wsKatalog.wkat_gueltig_von ?? wsKatalog.wkat_verfuegbar_von;
			var gueltigBis = wsKatalog.wkat_gueltig_bis ?? wsKatalog.wkat_verfuegbar_bis;

      this._KorrigiereWennVonNull(waka, gueltigVon);

      this._KorrigiereWennBisNull(waka, gueltigBis);

      this._KorregiereNurEinenTagGueltigeLieferbar( waka, gueltigBis, gueltigVon );

			this._KorregiereNurEinenTagGueltigeBestellbar( waka, gueltigBis, gueltigVon );
		}

		private void _KorrigiereWennVonNull( Waka waka, DateTime? von )
		{
			waka.waka_lieferbar_von = waka.waka_lieferbar_von ?? von;
			waka.waka_bestellbar_von = waka.waka_bestellbar_von ?? von;
		}

		private void _KorrigiereWennBisNull( Waka waka, DateTime? bis )
		{
			waka.waka_lieferbar_bis = waka.waka_lieferbar_bis ?? bis;
			waka.waka_bestellbar_bis = waka.waka_bestellbar_bis ?? bis;
		}

		private void _KorregiereNurEinenTagGueltigeLieferbar( Waka waka, DateTime? bis, DateTime? von )
		{
			if( this._IstDieDatumsDiffGroesserAlsEinTag( waka.waka_lieferbar_bis, waka.waka_lieferbar_von ) )
			{
				return;
			}

			waka.waka_lieferbar_von = von;
			waka.waka_lieferbar_bis = bis;
		}

		private void _KorregiereNurEinenTagGueltigeBestellbar( Waka waka, DateTime? bis, DateTime? von )
		{
			if( this._IstDieDatumsDiffGroesserAlsEinTag( waka.waka_bestellbar_bis, waka.waka_bestellbar_von ) )
			{
				return;
			}

			waka.waka_bestellbar_von = von;
			waka.waka_bestellbar_bis = bis;
		}

		/// <summary>
		/// Days counts whole days. An end 1 day 12 hours after the start gives Days = 1, so the
		/// range is replaced; an end before the start gives a negative value and is replaced too.
		/// </summary>
		private bool _IstDieDatumsDiffGroesserAlsEinTag( DateTime? bis, DateTime? von )
		{
			// A missing value counts as large enough, so the range stays as it is. When called
			// from KorrigiereDatumsWerte, both values are already set after the fill steps.
			if( _KannEineDifferenzNichtErmitteltWerden( bis, von ) )
			{
				return true;
			}

			var datumsDiff = bis - von;
			return datumsDiff.GetValueOrDefault().Days > 1;
		}

		private static bool _KannEineDifferenzNichtErmitteltWerden( DateTime? bis, DateTime? von )
		{
			return bis == null || von == null;
		}

		private static void _PruefeParameter( Wkat wsKatalog, Waka waka )
		{
			if ( wsKatalog == null )
			{
				throw new ArgumentNullException( "wsKatalog" );
			}

			if ( waka == null )
			{
				throw new ArgumentNullException( "waka" );
			}

			// When both end dates or both start dates are missing, an ArgumentNullException naming
			// wsKatalog is thrown.
			if ( wsKatalog.wkat_gueltig_bis == null && wsKatalog.wkat_verfuegbar_bis == null )
			{
				throw new ArgumentNullException( "wsKatalog" );
			}

			if ( wsKatalog.wkat_gueltig_von == null && wsKatalog.wkat_verfuegbar_von == null )
			{
				throw new ArgumentNullException( "wsKatalog" );
			}
		}
	}
}
