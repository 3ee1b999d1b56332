/*
 * Declares a stateful contract: Initialisiere takes the server parameters and SetzeInfo takes
 * field and content string pairs, while ArtikelListe and BisZumEndeLesen expose state that callers
 * read back afterwards.
 */
using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
	public interface ISchaufensterArtikeldatenErsteller
	{
		void SetzeInfo(string feld, string inhalt);
		void Initialisiere(ServerParameter serverParameter);
		List<SchaufensterArtikeldaten> ArtikelListe { get; }
		bool BisZumEndeLesen { get; }
	}
}
