/*
 * Declares a contract that returns a Wust from server parameters, a land string and a nullable
 * pripMwstProz decimal.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface ISteuerErmittler
	{
		Wust ErmittleMwst(ServerParameter parameter, string land, decimal? pripMwstProz);
	}
}
