using System;
using System.Drawing;
using System.IO;

namespace ElvoNex.Tools
{
    /// <summary>
    /// Verkleinert Bilder mit System.Drawing; Seitenverhältnis und Dateiformat bleiben erhalten.
    /// </summary>
    public class BildSkalierer : IBildSkalierer
    {
        public Image GetThumbnail(string dateiname, short kantenlaenge)
        {
            using (var bild = Image.FromFile(dateiname))
            {
                var faktor = (double)kantenlaenge / Math.Max(bild.Width, bild.Height);
                var breite = (int)Math.Round(bild.Width * faktor);
                var hoehe = (int)Math.Round(bild.Height * faktor);
                // Über einen Strom im Format der Vorlage, damit Save(dateiname) dieses Format schreibt
                // und nicht PNG wie bei einer neuen Bitmap.
                var strom = new MemoryStream();
                using (var klein = new Bitmap(bild, breite, hoehe))
                {
                    klein.Save(strom, bild.RawFormat);
                }
                return Image.FromStream(strom);
            }
        }
    }
}
