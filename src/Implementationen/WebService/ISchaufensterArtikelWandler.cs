/*
 * Declares a contract that turns one SchaufensterArtikeldaten into a list of
 * IBuchungsparameterSchaufensterAktualisierer, so a single item can yield zero, one or several
 * entries.
 */
using ElvoNex.Datenzugriff.WebService;
using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
	public interface ISchaufensterArtikelWandler
	{
		IList<IBuchungsparameterSchaufensterAktualisierer> Wandle(SchaufensterArtikeldaten artikeldaten);
	}
}
