/*
 * Declares a contract that takes server parameters and a WsKatalogArtikelstamm, and returns
 * nothing.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface IGroessengangAktualisierer
	{
		void Aktualisiere(ServerParameter parameter, WsKatalogArtikelstamm wsKatalogArtikelstamm);
	}
}
