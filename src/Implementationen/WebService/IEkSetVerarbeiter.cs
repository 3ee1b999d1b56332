/*
 * Declares a contract with one call that takes server parameters and returns a string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface IEkSetVerarbeiter
	{
		string VerarbeiteEkSets(ServerParameter serverParameter);
	}
}
