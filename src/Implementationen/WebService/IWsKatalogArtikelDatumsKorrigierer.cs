/*
 * Declares a contract that takes a Wkat and a Waka, with no server parameters and no return value.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface IWsKatalogArtikelDatumsKorrigierer
	{
		void KorrigiereDatumsWerte(Wkat wsKatalog, Waka waka);

	}
}
