using System;
using System.Collections.Generic;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.WebService.Implementationen;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.CsvImport
{
    /// <summary>
    ///     Klasse, welche für das Importieren der CSV-Datei für Pricat genutzt wird.
    /// </summary>
    public class CsvPripZeilenSpeicherer : ICsvPripZeilenSpeicherer
    {
        #region Felder

        /// <summary>
        ///     Die <see cref="PricatImplementation" />-Klasse.
        /// </summary>
        private readonly IPricatService _PricatImplementation;

        /// <summary>
        ///     Die <see cref="CsvPripZeilenWandler" />-Klasse.
        /// </summary>
        private readonly ICsvPripZeilenWandler _CsvPripZeilenWandler;

        /// <summary>
        ///     Die <see cref="ServerParameter" />.OBJ
        /// </summary>
        private ServerParameter _ServerParameter;

        /// <summary>
        ///     Der Dateiname.
        /// </summary>
        private string _Dateiname;

        /// <summary>
        ///     Die liste der erzeugten <see cref="Pricat" />-Listen.
        /// </summary>
        private IList<Pricat> _Pricatliste;

        /// <summary>
        ///     Die zurückzugebenden Fehler.
        /// </summary>
        private FehlerObjekt _Fehler;

        #endregion

        #region Konstruktoren

        /// <summary>
        ///     Der Konstruktor der Klasse <see cref="CsvPripZeilenSpeicherer" />.
        /// </summary>
        public CsvPripZeilenSpeicherer()
            : this(new PricatImplementation(), new CsvPripZeilenWandler())
        {
        }

        /// <summary>
        ///     Der Konstruktor der Klasse <see cref="CsvPripZeilenSpeicherer" />.
        /// </summary>
        public CsvPripZeilenSpeicherer(IPricatService pricatImplementation, ICsvPripZeilenWandler csvPripZeilenWandler)
        {
            _PricatImplementation = pricatImplementation;
            _CsvPripZeilenWandler = csvPripZeilenWandler;
        }

        #endregion

        #region ICsvPripZeilenSpeicherer Members

        /// <summary>
        ///     Die aus der CSV-Datei eingelesenen Zeilen werden entgegen genommen, in das interne Format gewandelt und gespeichert.
        /// </summary>
        /// <param name="serverParameter">Die ServerParameter</param>
        /// <param name="zeilen">Die einzelnen Zeilen aus der CSV-Datei.</param>
        /// <param name="dateiname">Der Dateiname.</param>
        /// <returns>Die zurückzugebenden Fehler, im Erfolgsfall ist diese Liste leer.</returns>
        public FehlerObjekt Speichere(ServerParameter serverParameter, IList<CsvPripZeile> zeilen, string dateiname)
        {
            // Validation throws before any state changes; argument errors reach the caller as
            // exceptions, not as an error object.
            _PruefeParameter(serverParameter, zeilen, dateiname);
            _Fehler = new FehlerObjekt();
            try
            {
                // Conversion errors reported through the converter's Fehler are collected, but
                // saving still runs for the catalogs that were built.
                _WandleAus(zeilen);
            }
            catch (Exception fehler)
            {
                // Only the message is kept here, without the stack trace, unlike the importer
                // which keeps fehler.ToString().
                return new FehlerObjekt(fehler.Message, null);
            }

            // _Speichere runs outside the try block, so an exception while saving propagates to
            // the caller.
            _Speichere();
            return _Fehler;
        }

        /// <summary>
        ///     Die Speicherung der Daten in die B-Tabellen der Datenbank ausführen.
        /// </summary>
        private void _Speichere()
        {
            var fehlerSpeichere = _SpeichereListe();
            if (fehlerSpeichere.HatFehler())
            {
                _Fehler.AddRange(fehlerSpeichere);
            }
        }

        /// <summary>
        ///     Die CSV-Zeilen in interne Datenstrukturen wandeln, welche später gespeichert werden sollen.
        /// </summary>
        /// <param name="zeilen">Die CSV-Zeilen.</param>
        private void _WandleAus(IList<CsvPripZeile> zeilen)
        {
            _Pricatliste = _CsvPripZeilenWandler.WandleAus(_ServerParameter, zeilen, _Dateiname);
            if (_CsvPripZeilenWandler.Fehler.HatFehler())
            {
                _Fehler.AddRange(_CsvPripZeilenWandler.Fehler);
            }
        }

        /// <summary>
        ///     Speichert die Liste, welche aus den CSV-Zeilen aufgebaut wurde.
        /// </summary>
        private FehlerObjekt _SpeichereListe()
        {
            var fehler = new FehlerObjekt();
            // Each catalog is saved separately; a failing one does not stop the rest, so a partial
            // save is possible.
            foreach (var pricatDaten in _Pricatliste)
            {
                var fehlerSpeichere = _PricatImplementation.Speichere(_ServerParameter, pricatDaten);
                if (fehlerSpeichere.HatFehler())
                {
                    fehler.AddRange(fehlerSpeichere);
                }
            }
            return fehler;
        }

        /// <summary>
        ///     Die Eingabeparameter werden vor der Verarbeitung geprüft.
        /// </summary>
        /// <param name="serverParameter">Die server-parameter.</param>
        /// <param name="zeilen">Die zeilen.</param>
        /// <param name="dateiname">Der Dateiname.</param>
        private void _PruefeParameter(ServerParameter serverParameter, IList<CsvPripZeile> zeilen, string dateiname)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            if (zeilen == null)
            {
                throw new ArgumentNullException("zeilen");
            }
            if (string.IsNullOrWhiteSpace(dateiname))
            {
                throw new ArgumentNullException("dateiname");
            }

            _ServerParameter = serverParameter;
            _Dateiname = dateiname;
        }

        #endregion
    }
}
