/*
 * Looks up VAT entries by country and rate from a list loaded through the VAT service and then
 * kept for this instance. A missing country and rate pair falls back to the entry flagged wust_kz
 * 1 for that country, and the miss is logged only once per country for the life of the instance.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService
{
    public class SteuerErmittler : ISteuerErmittler
    {
        private readonly IWustService _WustService;
        private ObservableCollection<Wust> _WustListe;
        private readonly List<string> _ListeFuerFehlerLogging;

        public SteuerErmittler(IWustService service)
        {
            _WustService = service;
            _ListeFuerFehlerLogging = new List<string>();
        }

        public SteuerErmittler()
        {
            _WustService = new WustImplementation();
            _ListeFuerFehlerLogging = new List<string>();
        }

        /// <summary>
        /// Gibt den MwSt-Eintrag zum übergebenen Land und letzten MwSt-Wert zurück.
        /// Gibt es diese Kombination nicht, gibt die Methode den vollen Mwst-Satz zurück.
        /// </summary>
        public Wust ErmittleMwst(ServerParameter parameter, string land, decimal? pripMwstProz)
        {
            Wust result;
            if (!_WustListe.HatElemente())
            {
                _WustListe = _WustService.HoleAlle(parameter);
            }

            // Country and rate must both match exactly, e.g. a rate of 7 does not match an entry
            // of the same country with 19.
            result = _WustListe.FirstOrDefault(x => x.wust_land == land && x.wust_wert == pripMwstProz);

            if (result == null)
            {
                if (!_ListeFuerFehlerLogging.Contains(land))
                {
                    LogSchreiber.SchreibeLogEintrag(LogLevel.DEBUG, $"Kein Mwst-Satz gefunden! Volle MwSt wird gesucht. Land: {land} MwSt: {pripMwstProz}",
                        parameter.UserId, LogKomponente.IPOS);
                    _ListeFuerFehlerLogging.Add(land);
                }
                // Can still return null when the country has no entry with wust_kz 1.
                return _WustListe.FirstOrDefault(x => x.wust_land == land && x.wust_kz == 1);
            }

            return result;
        }
    }
}
