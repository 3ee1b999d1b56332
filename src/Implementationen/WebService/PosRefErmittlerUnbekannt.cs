/*
 * Created for GgErmittlerTyp.UNBEKANNT: any attempt to fill position references fails at once with
 * InvalidDataException.
 */
using System.Collections.Generic;
using System.IO;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class PosRefErmittlerUnbekannt : IPosRefErmittler
    {
        public void TragePosRefFuerGroessenEin(WsKatalogArtikelstamm wsKatalogArtikelstamm, IList<Frgg> groessen)
        {
            throw new InvalidDataException("Kein gültiger PosRefErmittler gesetzt");
        }
    }
}
