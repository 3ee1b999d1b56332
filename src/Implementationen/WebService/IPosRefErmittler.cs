/*
 * Declares a contract that takes a WsKatalogArtikelstamm and a list of Frgg, and returns nothing.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
	public interface IPosRefErmittler
	{
		void TragePosRefFuerGroessenEin(WsKatalogArtikelstamm wsKatalogArtikelstamm, IList<Frgg> groessen);
	}
}
