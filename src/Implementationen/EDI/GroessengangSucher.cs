using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElvoNex.GlobaleDefinitionen.WebService;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;

namespace Implementationen.EDI
{
    /// <summary>
    /// Sucht zu den Größen eines Artikels den Größengang und die Regel, nach der die Größen den
    /// Größen des Größengangs zugeordnet werden. Ein Größengang passt zu einer Regel, wenn der
    /// PosRefErmittler dieser Regel jeder Größe eine eigene Position des Größengangs gibt.
    /// Die Größengänge werden einmal geladen und dann behalten.
    /// </summary>
    public class GroessengangSucher : IGroessengangSucher
    {
        /// <summary>FEDAS-Warengruppen, die mit 1 beginnen, sind Schuhe.</summary>
        private const string _FedasSchuhe = "1";

        private static readonly GgErmittlerTyp[] _RegelnSchuh = { GgErmittlerTyp.SCHUH, GgErmittlerTyp.SCHUH_MINUS_AUF_HALBE_GROESSEN, GgErmittlerTyp.SCHUH_KOMMA_AUF_PUNKT };

        private static readonly GgErmittlerTyp[] _RegelnFedas = { GgErmittlerTyp.FEDAS, GgErmittlerTyp.FEDAS_OHNE_SLASH, GgErmittlerTyp.FEDAS_MINUS_AUF_HALBE_GROESSEN, GgErmittlerTyp.FEDAS_OHNE_MINUS_OHNE_SLASH, GgErmittlerTyp.FEDAS_OHNE_SLASH_OHNE_MINUS, GgErmittlerTyp.FEDAS_PUNKT_AUF_KOMMA };

        /// <summary>Die Lieferanten-Regeln der FEDAS-Regeln; FEDAS_MINUS_AUF_HALBE_GROESSEN hat keine.</summary>
        private static readonly Dictionary<GgErmittlerTyp, GgErmittlerTyp> _LieferantenRegeln = new Dictionary<GgErmittlerTyp, GgErmittlerTyp>
        {
            { GgErmittlerTyp.FEDAS, GgErmittlerTyp.FEDAS_LIEFERANT },
            { GgErmittlerTyp.FEDAS_OHNE_SLASH, GgErmittlerTyp.FEDAS_OHNE_SLASH_LIEFERANT },
            { GgErmittlerTyp.FEDAS_OHNE_MINUS_OHNE_SLASH, GgErmittlerTyp.FEDAS_OHNE_MINUS_OHNE_SLASH_LIEFERANT },
            { GgErmittlerTyp.FEDAS_OHNE_SLASH_OHNE_MINUS, GgErmittlerTyp.FEDAS_OHNE_SLASH_OHNE_MINUS_LIEFERANT },
            { GgErmittlerTyp.FEDAS_PUNKT_AUF_KOMMA, GgErmittlerTyp.FEDAS_PUNKT_AUF_KOMMA_LIEFERANT }
        };

        private readonly IFabrik _PosRefErmittlerFabrik;
        private readonly IFrggService _FrggService;
        private Dictionary<string, List<Frgg>> _Groessengaenge;
        private string _Groessengang;

        public GroessengangSucher() : this(new PosRefErmittlerFabrik())
        {
        }

        public GroessengangSucher(IFabrik posRefErmittlerFabrik) : this(posRefErmittlerFabrik, new FrggImplementation())
        {
        }

        public GroessengangSucher(IFabrik posRefErmittlerFabrik, IFrggService frggService)
        {
            _PosRefErmittlerFabrik = posRefErmittlerFabrik;
            _FrggService = frggService;
        }

        public GgErmittlerTyp Typ { get; private set; }

        /// <summary>
        /// Zuerst wird der FEDAS-Größengang des Artikels geprüft. Passt er nicht (oder ist er nicht
        /// gesetzt, z.B. "xx.xx"), wird unter allen Größengängen, nach Namen sortiert, der erste
        /// genommen, der zu einer Regel passt; die FEDAS-Regeln heißen dann *_LIEFERANT. Die Regeln
        /// werden in ihrer Reihenfolge probiert, die genaueste zuerst: nur "-" als Größe gibt
        /// NURMINUS, Schuhe (Warengruppe FEDAS, sonst EAS, beginnt mit 1) die SCHUH-Regeln, alles
        /// andere die FEDAS-Regeln.
        /// </summary>
        public string Suche(ServerParameter parameter, IList<string> groessen, string wartGgFedas, string wartWgruFedas, string wakaWgruEas)
        {
            _Groessengang = null;
            Typ = GgErmittlerTyp.UNBEKANNT;
            _LadeGroessengaenge(parameter);

            GgErmittlerTyp[] regeln = _ErmittleRegeln(groessen, string.IsNullOrWhiteSpace(wartWgruFedas) ? wakaWgruEas : wartWgruFedas);

            if (wartGgFedas != null && _Groessengaenge.ContainsKey(wartGgFedas) && _SucheIn(new[] { wartGgFedas }, regeln, groessen))
            {
                return _Groessengang;
            }

            IList<string> andere = _Groessengaenge.Keys.Where(gg => gg != wartGgFedas).OrderBy(gg => gg, System.StringComparer.Ordinal).ToList();
            if (_SucheIn(andere, regeln, groessen))
            {
                Typ = _LieferantenRegeln.ContainsKey(Typ) ? _LieferantenRegeln[Typ] : Typ;
            }

            return _Groessengang;
        }

        public bool WurdeEinGroessengangErmittelt()
        {
            return _Groessengang != null;
        }

        private void _LadeGroessengaenge(ServerParameter parameter)
        {
            if (_Groessengaenge != null)
            {
                return;
            }

            _Groessengaenge = _FrggService.HoleAlle(parameter)
                .GroupBy(frgg => frgg.frgg_gg)
                .ToDictionary(gruppe => gruppe.Key, gruppe => gruppe.ToList());
        }

        private static GgErmittlerTyp[] _ErmittleRegeln(IList<string> groessen, string warengruppe)
        {
            if (groessen.All(groesse => groesse == "-"))
            {
                return new[] { GgErmittlerTyp.NURMINUS };
            }

            return warengruppe != null && warengruppe.StartsWith(_FedasSchuhe) ? _RegelnSchuh : _RegelnFedas;
        }

        private bool _SucheIn(IList<string> groessengaenge, IEnumerable<GgErmittlerTyp> regeln, IList<string> groessen)
        {
            foreach (GgErmittlerTyp regel in regeln)
            {
                string groessengang = groessengaenge.FirstOrDefault(gg => _Passt(regel, _Groessengaenge[gg], groessen));
                if (groessengang != null)
                {
                    _Groessengang = groessengang;
                    Typ = regel;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Lässt den PosRefErmittler der Regel die Größen in einem Probeartikel eintragen; er wirft,
        /// wenn eine Größe fehlt oder zwei Größen auf dieselbe Position fallen.
        /// </summary>
        private bool _Passt(GgErmittlerTyp regel, IList<Frgg> groessengang, IList<string> groessen)
        {
            var probe = new WsKatalogArtikelstamm
            {
                Herstellerartikel = new Wart(),
                Groessen = groessen.Select(groesse => new Wagr { wagr_groesse_fedas = groesse }).ToList()
            };

            try
            {
                _PosRefErmittlerFabrik.Erzeuge<IPosRefErmittler>(regel).TragePosRefFuerGroessenEin(probe, groessengang);
                return true;
            }
            catch (InvalidDataException)
            {
                return false;
            }
        }
    }
}
