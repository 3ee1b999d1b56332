using System;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen.Artikelverwaltung
{
    /// <summary>
    /// Der Schaufensterexport (Tasks.SchaufensterExport): liest die Schaufensterartikel, die seit
    /// der letzten Ausführung geändert wurden, mit allen EANs (SfiaMapper). Wohin sie übergeben
    /// werden, zeigt der Programmteil nicht; das meldet er als Fehlertext.
    /// </summary>
    public class SchaufensterArtikelExportierer
    {
        private readonly ISfiaMapper _SfiaMapper;

        public SchaufensterArtikelExportierer()
            : this(new SfiaMapper())
        {
        }

        public SchaufensterArtikelExportierer(ISfiaMapper sfiaMapper)
        {
            _SfiaMapper = sfiaMapper;
        }

        /// <summary>
        /// Führt den Export aus; ohne letzte Ausführung gelten alle Artikel als geändert. Gibt den
        /// Fehlertext zurück, leer bei Erfolg.
        /// </summary>
        public string Exportiere(ServerParameter parameter, DateTime? letzteAusfuehrung)
        {
            var artikel = _SfiaMapper.HoleSchaufensterArtikelImportSeit(parameter, letzteAusfuehrung ?? DateTime.MinValue);

            return string.Format(
                "Schaufensterexport: {0} Artikel mit {1} EANs gelesen, aber nicht übergeben; das Ziel (die Schaufenster-Datenbank, ihr Zugang und die Form der Übergabe) ist im Programmteil nicht enthalten.",
                artikel.Count,
                artikel.Sum(a => a.Eans.Count));
        }
    }
}
