/*
 * Declares a contract whose Loesche call takes server parameters and returns a string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface IWsDatenEntferner
	{
		string Loesche(ServerParameter parameter);
	}
}
