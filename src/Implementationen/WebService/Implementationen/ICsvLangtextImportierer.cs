/*
 * Declares a contract with one Importiere call that maps server parameters to a FehlerObjekt.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.Implementationen
{
	public interface ICsvLangtextImportierer
	{
		FehlerObjekt Importiere(ServerParameter serverparameter);
	}
}
