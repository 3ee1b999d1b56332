/*
 * Declares a contract that pairs FuegeEanDerListeHinzu, which takes an ean and an auchGroesse
 * flag, with SetzeLoeschkennzeichen on a WsKatalogArtikelstamm.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public interface ILoeschkennzeichenSetzerPreiseUndGroessen
	{
		void SetzeLoeschkennzeichen(WsKatalogArtikelstamm wsKatalogArtikelstamm);
		void FuegeEanDerListeHinzu(string ean, bool auchGroesse);
	}
}
