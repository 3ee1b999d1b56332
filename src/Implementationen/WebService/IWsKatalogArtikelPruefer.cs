/*
 * Declares a contract whose Pruefe takes server parameters, a Wkat and a WsKatalogArtikelstamm,
 * and returns nothing.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface IWsKatalogArtikelPruefer
	{
		void Pruefe(ServerParameter parameter, Wkat wsKatalog, WsKatalogArtikelstamm wsKatalogArtikelstamm);

	}
}
