/*
 * Declares a contract that returns a concrete List of SchaufensterArtikeldaten from the server
 * parameters alone.
 */
using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
	public interface ISchaufensterArtikeldatenAbrufer
	{
		List<SchaufensterArtikeldaten> RufeArtikelAb(ServerParameter serverParameter);
	}
}
