/*
 * Declares a contract that takes server parameters, an untyped object array of segments and a file
 * name, and returns nothing.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.FashionUnited.Import
{
	public interface IFuVerarbeiter
	{
		void Verarbeite(ServerParameter parameter, object[] segmente, string dateiname);
	}
}
