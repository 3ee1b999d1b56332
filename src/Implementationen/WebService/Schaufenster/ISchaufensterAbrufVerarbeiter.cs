/*
 * Declares a contract whose Aktualisiere takes server parameters and returns a string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.Schaufenster
{
	public interface ISchaufensterAbrufVerarbeiter
	{
		string Aktualisiere(ServerParameter parameter);
	}
}
