using System.Collections.Generic;
using System.Collections.ObjectModel;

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
        public ObservableCollection<Wagr> Groessen { get; set; }
        public ObservableCollection<Wkpr> Preise { get; set; }
        public Warm Details { get; set; }
        public IList<Wadp> Displaykomponenten { get; set; }
    }
}
