/*
 * Checks that a server parameter, a catalog and a catalog article record are all given, and throws
 * ArgumentNullException for the first one that is missing. A helper asks the Wlie service for
 * records whose wlie_gln equals a given GLN and treats a null or empty result as not found.
 */
namespace ElvoNex.Implementationen.WebService
{
  using System;
  using System.Collections.Generic;

  using Globaledefinitionen;
  using global::GlobaleDefinitionen;
  using GlobaleDefinitionen.WebService;

  using global::Implementationen;

  public class WsKatalogArtikelPruefer : IWsKatalogArtikelPruefer
	{
		/// <summary>
		/// Injected service; the parameterless constructor creates WlieImplementation.
		/// </summary>
		private readonly IWlieService _WlieImplementation;

		public WsKatalogArtikelPruefer()
			: this( new WlieImplementation() )
		{
		}

		public WsKatalogArtikelPruefer( IWlieService wlieImplementation )
		{
			this._WlieImplementation = wlieImplementation;
		}

		/// <summary>
		/// Only the null checks run, and nothing is returned.
		/// </summary>
		public void Pruefe( ServerParameter serverParameter, Wkat wsKatalog, WsKatalogArtikelstamm wsKatalogArtikelstamm )
		{
			_PruefeParameter( serverParameter, wsKatalog, wsKatalogArtikelstamm );
		}

		private static void _PruefeParameter( ServerParameter serverParameter, Wkat wsKatalog, WsKatalogArtikelstamm wsKatalogArtikelstamm )
		{
			if( serverParameter == null )
			{
				throw new ArgumentNullException( "serverParameter" );
			}

			if( wsKatalog == null )
			{
				throw new ArgumentNullException( "wsKatalog" );
			}

			if( wsKatalogArtikelstamm == null )
			{
				throw new ArgumentNullException( "wsKatalogArtikelstamm" );
			}
		}

		private bool _IstLieferantGlnNichtVorhanden( ServerParameter serverparameter, string gln )
		{
			var lieferantGln = this._WlieImplementation.HoleAlleFuerFilter( serverparameter, this._ErstelleFilterFuerWlie( gln ) );
			// A null result and an empty list both count as not found.
			return lieferantGln == null || lieferantGln.Count == 0;
		}

		/// <summary>
		/// Builds a one-element list with a single equality criterion on the wlie_gln field.
		/// </summary>
		private IList<Filterkriterium> _ErstelleFilterFuerWlie( string gln )
		{
			return new List<Filterkriterium>( new[]
																				{
																					new Filterkriterium
																						{
																							Filtertyp = Filtertyp.Ohne,
																							Operator = Operator.Gleich,
																							Tabellenfeld = "wlie_gln",
																							Wert = gln
																						}
																				} );
		}
	}
}
