/*
 * Declares a contract that takes server parameters, a WsKatalogArtikelstamm and an explicit list
 * of artikelgroessen strings, and returns nothing.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
	public interface IGroessengangErmittlerBasis
	{
		void ErmittleFuer(ServerParameter parameter, WsKatalogArtikelstamm wsKatalogArtikelstamm, IList<string> artikelgroessen);
	}
}
