/*
 * Declares a contract that builds a List of SchaufensterArtikeldaten from the server parameters
 * and a raw jsonString.
 */
using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
	public interface ISchaufensterArtikeldatenAusJsonErsteller
	{
		List<SchaufensterArtikeldaten> Erstelle(ServerParameter serverParameter, string jsonString);
	}
}
