/*
 * Copies the first position of a Pricat catalog message onto the manufacturer article (Wart) of a
 * WsKatalogArtikelstamm. Wandle stores its arguments in fields, fills an empty supplier color from
 * the EAS color, and creates a new Wart with a generated key when none exists. It then updates the
 * article only if the article is new or the message header's supplier GLN equals its wart_gln. The
 * private helpers rely on the fields set by _SpeichereParameter at the start of each call.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen;
using System.Linq;

namespace ElvoNex.Implementationen.WebService
{
    public class WartWandler : IWandler
    {
        private readonly ISchluesselGenerator _SchluesselGenerator;
        private readonly IEasFedasWandler _EasFedasWandler;
        /// <summary>
        /// These four fields hold the current call's arguments and are replaced on every Wandle
        /// call; _Prik is only read for the supplier GLN check.
        /// </summary>
        private Prip _Prip;
        private WsKatalogArtikelstamm _WsKatalogArtikelstamm;
        private ServerParameter _Parameter;
        private Prik _Prik;

        /// <summary>
        /// Default wiring: a key generator for WartSchluesselGenerator from the factory, plus a new
        /// EasFedasWandler.
        /// </summary>
        public WartWandler() : this(SchluesselGeneratorFabrik.ErzeugeSchluesselgenerator(typeof(WartSchluesselGenerator)), new EasFedasWandler())
        {
        }

        public WartWandler(
                ISchluesselGenerator schluesselGenerator,
                IEasFedasWandler easFedasWandler)
        {
            _SchluesselGenerator = schluesselGenerator;
            _EasFedasWandler = easFedasWandler;
        }

        public void Wandle(ServerParameter parameter, Pricat artikel, WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            _SpeichereParameter(parameter, artikel, wsKatalogArtikelstamm);
            // Runs before the update because _AktuallisiereArtikel copies prip_lief_farbe into
            // both wart_farbe and wart_ausfuehrung.
            _PruefeUndErsetzeFarbe();

            // A freshly created Wart has status Neu, so it always passes the check below and is
            // filled from the position.
            if (wsKatalogArtikelstamm.Herstellerartikel == null)
            {
                _ErstelleEinenLeerenHerstellerartikel();
            }

            if(_KoennenHerstellerangabenAktualisiertWerden(wsKatalogArtikelstamm))
            {
                _AktuallisiereArtikel();
            }
        }

        private bool _KoennenHerstellerangabenAktualisiertWerden(WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            // Existing articles are only overwritten when the header's prik_gln_lieferant matches
            // their stored wart_gln; an article stored with another supplier's GLN keeps all its
            // values.
            return wsKatalogArtikelstamm.Herstellerartikel != null
                   && (wsKatalogArtikelstamm.Herstellerartikel.Status == ElementStatus.Neu 
                        || _Prik.prik_gln_lieferant == wsKatalogArtikelstamm.Herstellerartikel.wart_gln);
        }

        private void _PruefeUndErsetzeFarbe()
        {
            if(string.IsNullOrEmpty(_Prip.prip_lief_farbe))
            {
                _Prip.prip_lief_farbe = _Prip.prip_eas_farbe;
            }
        }

        private void _AktuallisiereArtikel()
        {
            // A stored goods-group code is replaced only when the converted value is non-blank or
            // nothing is stored yet, so a blank conversion never clears a stored code but can fill
            // a null one.
            _EasFedasWandler.Wandle(_Prip.prip_wgru_eas, _Prip.prip_wgru_fedas);
            
            if(!string.IsNullOrWhiteSpace(_EasFedasWandler.Eas)
               || _WsKatalogArtikelstamm.Herstellerartikel.wart_wgru_eas == null)
            {
                _WsKatalogArtikelstamm.Herstellerartikel.wart_wgru_eas = _EasFedasWandler.Eas;
            }

            if (!string.IsNullOrWhiteSpace(_EasFedasWandler.Fedas)
                || _WsKatalogArtikelstamm.Herstellerartikel.wart_wgru_fedas == null)
            {
                _WsKatalogArtikelstamm.Herstellerartikel.wart_wgru_fedas = _EasFedasWandler.Fedas;
            }

            // Only new articles take the GLN from the position; existing ones keep theirs, which
            // the gate already required to equal the header's supplier GLN.
            _WsKatalogArtikelstamm.Herstellerartikel.wart_gln = _WsKatalogArtikelstamm.Herstellerartikel.Status == ElementStatus.Neu

                                    ? _Prip.prip_gln_hersteller
                                    : _WsKatalogArtikelstamm.Herstellerartikel.wart_gln;

            _WsKatalogArtikelstamm.Herstellerartikel.wart_artnr = _Prip.prip_herst_artnr;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_ausfuehrung = _Prip.prip_lief_farbe.KuerzeAuf(10);
            _WsKatalogArtikelstamm.Herstellerartikel.wart_modell = _Prip.prip_artikelname;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_farbe = _Prip.prip_lief_farbe;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_material = _Prip.prip_material_id;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_weite = _Prip.prip_lief_weite.KuerzeAuf(15);
            _WsKatalogArtikelstamm.Herstellerartikel.wart_gg = _Prip.prip_lief_gg ?? string.Empty;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_marke = _Prip.prip_marke;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_land = _Prip.prip_ursprungsland;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_bildname = _Prip.prip_bildname;
            // Picture directory: new articles use LieferantenGln, existing ones use the position's
            // manufacturer GLN.
            _WsKatalogArtikelstamm.Herstellerartikel.wart_ftp_bildverzeichnis = _WsKatalogArtikelstamm.Herstellerartikel.Status == ElementStatus.Neu
                                                                                    ? _WsKatalogArtikelstamm.LieferantenGln
                                                                                    : _Prip.prip_gln_hersteller;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_manueller_artikel = _WsKatalogArtikelstamm.ManuelleArtikel;

            // Only short EAS colors are copied, and untrimmed: " 12 " trims to length 2 and is
            // stored as " 12 ", while "ABCD" leaves the stored value unchanged.
            if(_Prip.prip_eas_farbe != null && _Prip.prip_eas_farbe.Trim().Length <= 3)
            {
                _WsKatalogArtikelstamm.Herstellerartikel.wart_eas_farbe = _Prip.prip_eas_farbe;
            }

            // wart_gg_fedas is only filled when the article is created; later calls leave it
            // untouched.
            if(_WsKatalogArtikelstamm.Herstellerartikel.Status == ElementStatus.Neu)
            {
                _WsKatalogArtikelstamm.Herstellerartikel.wart_gg_fedas = _Prip.prip_fedas_gg ?? string.Empty;
            }

            _WsKatalogArtikelstamm.Herstellerartikel.wart_selviro_artnr = _Prip.prip_selviro_artnr;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_wgru_selviro = _Prip.prip_wgru_selviro;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_wgru_selviro_bez = _Prip.prip_wgru_selviro_bez;

            // This comparison must come before the assignment below. A changed
            // Sortimentskennzeichen on an existing article stamps its own edit date and marks the
            // article Geaendert.
            if(_WsKatalogArtikelstamm.Herstellerartikel.Status != ElementStatus.Neu 
                && _WsKatalogArtikelstamm.Herstellerartikel.wart_sortimentskennzeichen != _Prip.prip_sortimentskennzeichen)
            {
                _WsKatalogArtikelstamm.Herstellerartikel.wart_editdat_sortimentskennzeichen = DatumsBereitsteller.Jetzt();
                _WsKatalogArtikelstamm.Herstellerartikel.Status = ElementStatus.Geaendert;
            }

            _WsKatalogArtikelstamm.Herstellerartikel.wart_sortimentskennzeichen = _Prip.prip_sortimentskennzeichen;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_konditionsgruppe = _Prip.prip_konditionsgruppe;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_laenge = _Prip.prip_laenge;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_breite = _Prip.prip_breite;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_hoehe = _Prip.prip_hoehe;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_nettogewicht = _Prip.prip_nettogewicht;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_sortiert = _Prip.prip_sortiert;
            _WsKatalogArtikelstamm.Herstellerartikel.wart_vertriebsstatus = _Prip.prip_vertriebsstatus;

            // Articles that are Neu, or were marked Geaendert above, return here without
            // wart_editdat being set. An existing Gueltig article reaching this point is always
            // stamped and marked Geaendert, even when no copied value differed.
            if(_WsKatalogArtikelstamm.Herstellerartikel.Status != ElementStatus.Gueltig)
            {
                return;
            }

            _WsKatalogArtikelstamm.Herstellerartikel.wart_editdat = DatumsBereitsteller.Jetzt();
            _WsKatalogArtikelstamm.Herstellerartikel.Status = ElementStatus.Geaendert;
        }

        private void _ErstelleEinenLeerenHerstellerartikel()
        {
            // The key comes from the injected generator for the current ServerParameter; all other
            // fields are filled afterwards by _AktuallisiereArtikel.
            _WsKatalogArtikelstamm.Herstellerartikel = new Wart
            {
                Status = ElementStatus.Neu,
                wart_key_wart = _SchluesselGenerator.HoleSchluesselFuer(_Parameter)
            };
        }

        private void _SpeichereParameter(ServerParameter parameter, Pricat artikel, WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            // First() throws InvalidOperationException when the Pricat has no positions; any
            // further positions are ignored.
            _Prip = artikel.Positionen.First();
            _Prik = artikel.Kopf;
            _WsKatalogArtikelstamm = wsKatalogArtikelstamm;
            _Parameter = parameter;
        }
    }
}
