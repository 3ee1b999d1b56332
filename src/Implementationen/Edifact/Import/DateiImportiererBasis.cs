using System;
using System.IO;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Grundlage der Dateiimporte: prüft Endung und Vorhandensein der Datei und importiert sie dann
    /// in <see cref="_ImportiereDieAktuelleDatei"/>.
    /// </summary>
    public abstract class DateiImportiererBasis
    {
        protected readonly IDateiBasisOperationen _DateiBasisOperationen;
        protected readonly IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;

        /// <summary>Die Endung, die die Datei haben muss, z.B. ".PRI"; null nimmt jede an.</summary>
        protected string _Dateiendung;

        /// <summary>Der volle Pfad der aktuellen Datei.</summary>
        protected string _Dateiname;

        protected ServerParameter _ServerParameter;

        protected DateiImportiererBasis(IDateiBasisOperationen dateiBasisOperationen, IVerzeichnisBasisOperationen verzeichnisBasisOperationen)
        {
            _DateiBasisOperationen = dateiBasisOperationen;
            _VerzeichnisBasisOperationen = verzeichnisBasisOperationen;
        }

        public void Importiere(ServerParameter serverParameter, string dateiname)
        {
            _ServerParameter = serverParameter;
            _Dateiname = dateiname;

            if (_Dateiendung != null && !dateiname.EndsWith(_Dateiendung, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("Die Datei " + dateiname + " hat nicht die Endung " + _Dateiendung);

            if (!_DateiBasisOperationen.ExistiertDieDatei(dateiname))
                throw new FileNotFoundException("Die Datei wurde nicht gefunden.", dateiname);

            _ImportiereDieAktuelleDatei();
        }

        protected abstract void _ImportiereDieAktuelleDatei();
    }
}
