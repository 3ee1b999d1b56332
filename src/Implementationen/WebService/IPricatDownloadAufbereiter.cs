/*
 * Declares a contract with a Download call that takes server parameters and returns a
 * FehlerObjekt.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface IPricatDownloadAufbereiter
	{
		FehlerObjekt Download(ServerParameter parameter);
	}
}
