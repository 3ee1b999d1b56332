using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElvoNex.GlobaleDefinitionen.WebService;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Alles zu einem Artikel des Webkatalogs: Katalogartikel, Herstellerartikel und -angaben,
    /// Größen, Preise, Details und Displaykomponenten.
    /// </summary>
    public class WsKatalogArtikelstamm
    {
        public string LieferantenGln { get; set; }
        public string Verkaufsland { get; set; }
        public Waka Katalogartikel { get; set; }
        public Wart Herstellerartikel { get; set; }
        public Walt Herstellerangaben { get; set; }
        public IList<Wagr> Groessen { get; set; }
        public ObservableCollection<Wkpr> Preise { get; set; }
        public Warm Details { get; set; }
        public IList<Wadp> Displaykomponenten { get; set; }

        /// <summary>Der Katalog enthält manuell angelegte Artikel (prik_manuelle_artikel).</summary>
        public bool ManuelleArtikel { get; set; }

        /// <summary>Herkunft des Webkatalogs (wkat_herkunft).</summary>
        public short KatalogHerkunft { get; set; }

        /// <summary>Die Regel, nach der die Größen des Artikels seinem Größengang zugeordnet werden.</summary>
        public GgErmittlerTyp GgErmittlerTyp { get; set; }
    }
}
