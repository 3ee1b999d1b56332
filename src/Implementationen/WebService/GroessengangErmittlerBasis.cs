/*
 * Abstract base for classes that set a size range on a catalog article's manufacturer article.
 * Subclasses implement ErmittleFuer and share _WsKatalog and _Groessengang, which must be set
 * before _TrageGroessengangEin or _SetzeGgErmittlerTypZurueckIn run, since both dereference
 * _WsKatalog. Helpers validate and store the server parameter, reset the determiner type, write
 * the range into both size-range fields, and join sizes into one string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.GlobaleDefinitionen.WebService;
using ElvoNex.Implementationen.Artikelverwaltung.Implementationen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService
{
    public abstract class GroessengangErmittlerBasis : IGroessengangErmittlerBasis
    {
        protected ServerParameter _ServerParameter;
        protected WsKatalogArtikelstamm _WsKatalog;
        protected string _Groessengang;

        public abstract void ErmittleFuer(ServerParameter parameter, WsKatalogArtikelstamm wsKatalogArtikelstamm, IList<string> artikelgroessen);

        protected void _PruefeParameter(ServerParameter parameter)
        {
            // A null parameter throws before _ServerParameter is overwritten, so the earlier value
            // stays.
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            _ServerParameter = parameter;
        }

        protected void _SetzeGgErmittlerTypZurueckIn()
        {
            _WsKatalog.GgErmittlerTyp = GgErmittlerTyp.NichtEingetragen;
        }

        protected void _TrageGroessengangEin()
        {
            // If both fields already hold the range, nothing changes, so status and edit date stay
            // as they are.
            if (_WsKatalog.Herstellerartikel.wart_gg_fedas == _Groessengang && _WsKatalog.Herstellerartikel.wart_gg == _Groessengang)
            {
                return;
            }

            _WsKatalog.Herstellerartikel.wart_gg_fedas = _Groessengang;
            _WsKatalog.Herstellerartikel.wart_gg = _Groessengang;

            // A new article stays new, so that it is inserted; any other article is marked edited,
            // so that the new size range is saved.
            if (_WsKatalog.Herstellerartikel.Status == ElementStatus.Neu)
            {
                return;
            }

            _WsKatalog.Herstellerartikel.Status = ElementStatus.Editiert;
            _WsKatalog.Herstellerartikel.wart_editdat = DateTime.Now;
        }

        protected string _ErstelleGroessenliste(IEnumerable<string> artikelgroessen)
        {
            List<string> artikelgroessenListe = artikelgroessen.Select(g => g).ToList();
            string groessen = string.Empty;
            foreach (string groesse in artikelgroessenListe)
            {
                // The separator goes only between entries: "S","M" gives "S [/] M". No sizes give
                // an empty string.
                if (groessen.Length > 0)
                {
                    groessen += " [/] ";
                }
                groessen += groesse;
            }

            return groessen;
        }
    }
}
