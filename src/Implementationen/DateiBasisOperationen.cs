/*
 * Wraps System.IO file calls behind IDateiBasisOperationen, so callers such as
 * DateiImportiererBasis check and move files through the interface.
 */
using System.IO;

namespace Implementationen
{
    /// <summary>
    /// Dateioperationen über System.IO.
    /// </summary>
    public class DateiBasisOperationen : IDateiBasisOperationen
    {
        public bool ExistiertDieDatei(string dateiname)
        {
            return File.Exists(dateiname);
        }

        public void DateiVerschieben(string quelle, string ziel)
        {
            // File.Move throws if the target exists, so an existing target is deleted first and is
            // thus overwritten.
            if (File.Exists(ziel))
            {
                File.Delete(ziel);
            }
            File.Move(quelle, ziel);
        }

        public void DateiLoeschen(string dateiname)
        {
            File.Delete(dateiname);
        }

        public FileSystemInfo HoleFileSystemInfo(string dateiname)
        {
            return new FileInfo(dateiname);
        }
    }
}
