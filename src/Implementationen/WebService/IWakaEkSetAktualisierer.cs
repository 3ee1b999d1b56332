/*
 * Declares a contract with one call that maps server parameters to a FehlerObjekt result.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface IWakaEkSetAktualisierer
	{
		FehlerObjekt AktualisiereEkSetWerte(ServerParameter parameter);
	}
}
