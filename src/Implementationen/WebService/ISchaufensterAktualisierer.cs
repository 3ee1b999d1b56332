/*
 * Declares a contract that takes server parameters and a list of SchaufensterArtikeldaten, and
 * reports its outcome as a FehlerObjekt.
 */
using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
	public interface ISchaufensterAktualisierer
	{
		FehlerObjekt Aktualisiere(ServerParameter parameter, IList<SchaufensterArtikeldaten> artikeldaten);
	}
}
