/*
 * Declares a contract with one Importiere call that takes server parameters and returns nothing.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface IEkSetImportierer
	{
		void Importiere(ServerParameter parameter);
	}
}
