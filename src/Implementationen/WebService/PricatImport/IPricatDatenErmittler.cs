/*
 * Declares a contract with three void calls on a Pricat, of which only ErmittleUndSetzeKatalogNr
 * also takes server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatImport
{
	public interface IPricatDatenErmittler
	{
		void ErmittleUndSetzeVerkaufsLand(Pricat pricat);
		void ErmittleUndSetzeKatalogNr(ServerParameter serverParameter, Pricat pricat);
		void ErmittleUndSetzeVerfuegbarDatum(Pricat pricat);
	}
}
