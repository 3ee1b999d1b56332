/*
 * Declares the same TragePosRefFuerGroessenEin signature as IPosRefErmittler, but as a separate
 * interface type that neither inherits from it nor is inherited by it.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
	public interface IPosRefErmittlerBasis
	{
		void TragePosRefFuerGroessenEin(WsKatalogArtikelstamm wsKatalogArtikelstamm, IList<Frgg> groessen);
	}
}
