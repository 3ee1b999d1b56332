/*
 * Declares a contract that answers a yes or no question about a list of Prsp, given the server
 * parameters.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
	public interface IWsSortimentEanPruefer
	{
		bool IstGebinde(ServerParameter parameter, IList<Prsp> positionen);
	}
}
