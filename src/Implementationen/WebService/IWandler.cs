/*
 * Declares a contract that takes server parameters, a Pricat and a WsKatalogArtikelstamm, and
 * returns nothing.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface IWandler
	{
		void Wandle(ServerParameter parameter, Pricat artikel, WsKatalogArtikelstamm wsKatalogArtikelstamm);
	}
}
