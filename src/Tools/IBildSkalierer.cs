using System.Drawing;

namespace ElvoNex.Tools
{
    /// <summary>
    /// Erstellt verkleinerte Bilder.
    /// </summary>
    public interface IBildSkalierer
    {
        /// <summary>Das Bild der Datei, so verkleinert, dass die längere Kante die angegebene Länge hat.</summary>
        Image GetThumbnail(string dateiname, short kantenlaenge);
    }
}
