/*
 * Declares a contract whose single call takes server parameters and returns a string rather than a
 * FehlerObjekt.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface IEdiImportierer
	{
		string ImportiereAlleOffenenEdifactDateien(ServerParameter parameter);
	}
}
