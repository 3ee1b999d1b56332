/*
 * Declares a contract that receives an IDbZugriff through InitialisiereImplementation, separately
 * from Importiere, which takes a List of EkSetKundenDatenImport and returns a FehlerObjekt.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
	public interface IEkSetImportiererKunden
	{
		void InitialisiereImplementation(IDbZugriff dbZugriff);
		FehlerObjekt Importiere(ServerParameter parameter, List<EkSetKundenDatenImport> ekSetKunden);
	}
}
