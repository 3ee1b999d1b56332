/*
 * Thin wrappers over Directory, Path and DirectoryInfo, plus a wildcard file listing that matches
 * file names through a regular expression.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Implementationen
{
    /// <summary>
    /// Verzeichnisoperationen über System.IO.
    /// </summary>
    public class VerzeichnisBasisOperationen : IVerzeichnisBasisOperationen
    {
        public bool ExistiertDasVerzeichnis(string verzeichnis)
        {
            return Directory.Exists(verzeichnis);
        }

        public void ErstelleVerzeichnis(string verzeichnis)
        {
            Directory.CreateDirectory(verzeichnis);
        }

        public void PruefeUndErstelleVerzeichnisse(string verzeichnis)
        {
            // Directory.CreateDirectory also creates missing parent folders and does nothing for a
            // folder that already exists, so the check only saves a call.
            if (!ExistiertDasVerzeichnis(verzeichnis))
            {
                ErstelleVerzeichnis(verzeichnis);
            }
        }

        public string Combine(string pfad, string name)
        {
            return Path.Combine(pfad, name);
        }

        public string BestimmeVerzeichnis(string dateiname)
        {
            return Path.GetDirectoryName(dateiname);
        }

        /// <summary>
        /// Das Muster (mit * und ?) gilt ohne Rücksicht auf Groß- und Kleinschreibung, wie unter
        /// Windows: "*.CSV" findet auch "a.csv".
        /// </summary>
        public FileSystemInfo[] ErstelleDateiListeAusDemTopVerzeichnisFuer(string verzeichnis, string muster)
        {
            // Escape turns * and ? into \* and \?, which are then replaced. For example, "*.CSV"
            // becomes ^.*\.CSV$, and the anchors force the whole file name to match.
            var ausdruck = new Regex("^" + Regex.Escape(muster).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
            // GetFiles without options lists only this directory and not its subdirectories.
            return new DirectoryInfo(verzeichnis).GetFiles().Where(datei => ausdruck.IsMatch(datei.Name)).ToArray<FileSystemInfo>();
        }
    }
}
