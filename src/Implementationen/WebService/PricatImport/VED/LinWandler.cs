using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatImport.VED
{
    // ReSharper disable once UnusedMember.Global
    public class LinWandler : WebService.PricatImport.LinWandler
    {
        /// <summary>
        /// Ergänzt die Ausgangs-Ean auf 13 Stellen, falls sie zu kurz ist
        /// </summary>
        protected override void _PruefeEan()
        {
            // Die Selviro erwartet Eans mit 13 Stellen
            if (!string.IsNullOrEmpty(_Ean) && _Ean.Length < 11)
            {
                // Only EANs shorter than 11 characters are padded, so 11 and 12 character EANs
                // stay as they are. Example: "4711" becomes "0000000004711".
                _Ean = _Ean.PadLeft(13, '0');

            }
            // The base check runs after padding, so a padded EAN no longer triggers the too-short
            // warning; an empty EAN still gets one.
            base._PruefeEan();
        }

        /// <summary>
        /// Prüft, ob es sich bei dem Artikel um eine Displayartikelkomponente handelt
        /// </summary>
        /// <param name="segment"></param>
        /// <returns></returns>
        public override bool IstEsEineDisplayartikelKomponente(Segment segment)
        {

            if(segment == null)
            {
                return false;
            }

            var artDisPos = segment.ErmittleWert(_SegmentPositionen.LinDisplayartikelPos.Gruppe, _SegmentPositionen.LinDisplayartikelPos.Element);

            // An article counts as a display component as soon as its display position is filled,
            // whatever the value.
            return (!string.IsNullOrEmpty(artDisPos));
        }

        /// <summary>
        /// Erzeugt die Prdp Objekte für die Ean´s von Displayartikeln in Selviro
        /// </summary>
        /// <param name="segment"></param>
        /// <param name="position"></param>
        /// <param name="displayartikelObjektliste">Zu Verarbeitende Displayartikelliste</param>
        /// <param name="dictionary"></param>
        /// <param name="mandant"></param>
        /// <returns></returns>
        public override IList<object> ErmittleDisplayartikelKomponente(Segment segment,
            IList<Prip> position, IList<object> displayartikelObjektliste, Dictionary<string, string> dictionary, byte mandant)
        {
            if(segment == null)
            {
                return new List<object>();
            }

            // The Cast throws if the list holds anything other than Prdp objects.
            var displayartikelListe = displayartikelObjektliste.Cast<Prdp>().ToList();

            var artPos = segment.ErmittleWert(_SegmentPositionen.LinArtikelPos.Gruppe, _SegmentPositionen.LinArtikelPos.Element);

            string artEan = segment.ErmittleWert(_SegmentPositionen.LinEan.Gruppe, _SegmentPositionen.LinEan.Element);
            var artDisPos = segment.ErmittleWert(_SegmentPositionen.LinDisplayartikelPos.Gruppe, _SegmentPositionen.LinDisplayartikelPos.Element);
            
            // A component is handled only if its display article was already seen earlier in the
            // message and recorded in the dictionary. Otherwise this article is registered itself
            // under its position, so later components can refer to it.
            if (!string.IsNullOrEmpty(artDisPos) && dictionary.ContainsKey(artDisPos))
            {
                //prip_displayartikel = true in die Pripliste schreiben.
                //prdp_Einträge ausschließlich liefern.
                var dispArtEan = _SetzePripDisplayartikelUndGibEanZurueck(position, dictionary, artDisPos);
                // The display article's prip is flagged first, so it is marked even when no
                // component object can be built.
                var newDispObject = _HoleNeueDisplayartikelKomponent(position, mandant, dispArtEan, artEan);
                if (newDispObject != null)
                {
                    displayartikelListe.Add(newDispObject);
                }
            }
            else
            {
                // Dictionary.Add throws on a duplicate article position, and also when artPos is
                // null; a component whose display position is missing from the dictionary is
                // registered here as well.
                dictionary.Add(artPos, artEan);
            }

            return displayartikelListe.Cast<object>().ToList();

        }

        /// <summary>
        /// Neues Objekt für DCTab-Tabelle Prdp wird erzeugt.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="mandant"></param>
        /// <param name="dispArtEan">Ean des Display Artikels</param>
        /// <param name="artEan">Ean der Displayartikelkomponente</param>
        /// <returns></returns>
        private Prdp _HoleNeueDisplayartikelKomponent(IEnumerable<Prip> position, byte mandant, string dispArtEan, string artEan)
        {
            var newDispObject = new Prdp();
            //Schlüssel aus Prip (Ean) holen
            var prip = position.FirstOrDefault(x => x.prip_ean == dispArtEan);
            // A display article without a key of 1 or more in the prip list yields no component,
            // because prdp_key_prip would have nothing valid to point to.
            if (prip == null || prip.prip_key_prip < 1)
            {
                return null;
            }
            //prip_key_prip aus Prip holen.
            newDispObject.prdp_mandant = mandant;
            newDispObject.prdp_key_prip = prip.prip_key_prip;
            newDispObject.prdp_ean_komponente = artEan;
            newDispObject.Status = ElementStatus.New;
            return newDispObject;
        }

        /// <summary>
        /// Sucht den entsprechenden Eintrag von Ean zu Ean.
        /// </summary>
        /// <param name="position">Pripliste</param>
        /// <param name="dictionary">Hilfsliste</param>
        /// <param name="artDisPos">Artikelposition des Artikels</param>
        /// <returns></returns>
        private string _SetzePripDisplayartikelUndGibEanZurueck(IEnumerable<Prip> position,
            IReadOnlyDictionary<string, string> dictionary, string artDisPos)
        {
            var displayartikelEan = dictionary[artDisPos];
            var disPrip = position.FirstOrDefault(x => x.prip_ean == displayartikelEan);
            // Only the first prip with this EAN is flagged; if none is found the EAN is still
            // returned.
            if (disPrip != null && disPrip.prip_displayartikel == false)
            {
                disPrip.prip_displayartikel = true;
            }
            return displayartikelEan;
        }
    }
}
