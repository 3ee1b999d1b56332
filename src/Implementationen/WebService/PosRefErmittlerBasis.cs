/*
 * Gives each size (Wagr) of a catalog article the position reference and print size of its
 * matching entry in a supplied size list. TragePosRefFuerGroessenEin stores the article and list
 * in fields, then handles each size in turn. It checks the size, normalises it through
 * _ErsetzeGroesseDurch, and lets the subclass find the matching Frgg. It then writes pos_ref and
 * replaces the FEDAS size with the print size. Finally, duplicate position references raise
 * InvalidDataException. Sizes are changed in place, so those handled before an exception stay
 * modified.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
    public abstract class PosRefErmittlerBasis : IPosRefErmittler
    {
        protected IGroesseWandler _GroesseWandler;
        protected IList<Frgg> _Groessen;
        protected WsKatalogArtikelstamm _WsKatalogArtikelstamm;

        protected PosRefErmittlerBasis() : this(new GroesseWandler())
        {
        }

        protected PosRefErmittlerBasis(IGroesseWandler groesseWandler)
        {
            _GroesseWandler = groesseWandler;
        }


        /// <summary>
        /// The fields are overwritten on every call and read by the subclass lookup.
        /// </summary>
        public void TragePosRefFuerGroessenEin(WsKatalogArtikelstamm wsKatalogArtikelstamm, IList<Frgg> groessen)
        {
            _Groessen = groessen;
            _WsKatalogArtikelstamm = wsKatalogArtikelstamm;

            foreach (var wagr in wsKatalogArtikelstamm.Groessen)
            {
                _TrageGroesseUndPosRefEinFuer(wagr);
            }

            _PruefeAufDoppeltePosRefs();
        }

        private void _PruefeAufDoppeltePosRefs()
        {
            // Groups by position reference, with null grouped as its own key; a key held by more
            // than one size is a duplicate.
            List<int?> doppeltePosRefs = _WsKatalogArtikelstamm.Groessen
                .GroupBy(i => i.wagr_pos_ref)
                .Where(g => g.Count() > 1)
                .Select(g => g.Key).ToList();

            if (!doppeltePosRefs.Any())
            {
                return;
            }

            List<Wagr> doppelteGroessen = _WsKatalogArtikelstamm.Groessen
                .Where(x => doppeltePosRefs.Contains(x.wagr_pos_ref))
                .OrderBy(x => x.wagr_pos_ref)
                .ToList();

            // Lists every size involved, ordered by position reference, with its FEDAS size, EAN
            // and PosRef.
            string fehler = doppelteGroessen
                .Aggregate("Fehler doppelte Größen: ", (current, wagr) => current + (" Fedasgröße: " + wagr.wagr_groesse_fedas + " EAN: " + wagr.wagr_ean + " PosRef: " + wagr.wagr_pos_ref));

            throw new InvalidDataException(fehler);
        }

        private void _TrageGroesseUndPosRefEinFuer(Wagr groesse)
        {
            // A null size or empty FEDAS size stops the whole run, naming the article key.
            if (groesse == null || string.IsNullOrEmpty(groesse.wagr_groesse_fedas))
            {
                throw new InvalidDataException("Groessenermittler kann nicht aufgerufen werden. Groesse ist NULL: KatalogArtikelstamm.Herstellerartikel.wart_key_wart = " + _WsKatalogArtikelstamm.Herstellerartikel.wart_key_wart);
            }

            _ErsetzeGroesseDurch(groesse);

            Frgg frgg = _ErmittleGroesseFuer(groesse.wagr_groesse_fedas);

            // The subclass returns null when no entry matches, which ends the run with this
            // message.
            if (frgg == null)
            {
                throw new InvalidDataException(string.Format("Fehler beim Ermitteln der Groesse. Groesse nicht gefunden in GG {0}. KeyWart = {1} Groesse: Wagr_groesse = {2} wagr_groesse_fedas = {3} wagr_ean = {4}", _WsKatalogArtikelstamm.Herstellerartikel.wart_gg_fedas, _WsKatalogArtikelstamm.Herstellerartikel.wart_key_wart, groesse.wagr_groesse, groesse.wagr_groesse_fedas, groesse.wagr_ean));
            }

            groesse.wagr_pos_ref = (int)frgg.frgg_pos_ref;
            // From here on the article carries the size list's spelling of the size.
            groesse.wagr_groesse_fedas = frgg.frgg_druckgroesse;
        }

        /// <summary>
        /// Must return the matching entry from _Groessen, or null if none matches.
        /// </summary>
        protected abstract Frgg _ErmittleGroesseFuer(string groesse);

        /// <summary>
        /// Default normalisation through the size converter; subclasses may replace or disable it.
        /// </summary>
        protected virtual void _ErsetzeGroesseDurch(Wagr groesse)
        {
            groesse.wagr_groesse_fedas = _GroesseWandler.Ersetze(groesse.wagr_groesse_fedas);
        }
    }
}
