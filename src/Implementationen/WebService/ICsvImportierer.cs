/*
 * Declares a contract with a single Importiere call that reports its outcome as a FehlerObjekt.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface ICsvImportierer
	{
		FehlerObjekt Importiere(ServerParameter parameter);
	}
}
