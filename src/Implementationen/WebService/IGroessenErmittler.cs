/*
 * Declares a contract that takes server parameters and a WsKatalogArtikelstamm, and returns
 * nothing.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface IGroessenErmittler
	{
		void ErmittleFuer(ServerParameter parameter, WsKatalogArtikelstamm wsKatalogArtikelstamm);
	}
}
