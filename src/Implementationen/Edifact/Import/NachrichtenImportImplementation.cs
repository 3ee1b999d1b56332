using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Speichert eine Nachricht (Kopf, dann Positionen) in einer Transaktion. Die Ableitungen
    /// bestimmen über die Hooks, was Kopf und Positionen sind und wie die Schlüssel verteilt werden.
    /// </summary>
    public abstract class NachrichtenImportImplementation<TNachricht, TKopf, TPosition>
    {
        private readonly IDbSessionFactory _SessionFactory;
        protected readonly INachrichtenImportImplementation<TKopf> _ServiceKopf;
        protected readonly INachrichtenImportImplementation<TPosition> _ServicePosition;
        protected readonly ISchluesselGenerator _SchluesselGenerator;
        protected TNachricht _Nachricht;
        protected IDbZugriff _DbZugriff;

        protected NachrichtenImportImplementation(IDbSessionFactory sessionFactory,
            INachrichtenImportImplementation<TKopf> serviceKopf,
            INachrichtenImportImplementation<TPosition> servicePosition,
            ISchluesselGenerator schluesselGenerator)
        {
            _SessionFactory = sessionFactory;
            _ServiceKopf = serviceKopf;
            _ServicePosition = servicePosition;
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// Speichert die Nachricht in einer eigenen Transaktion; bei einem Fehler wird alles
        /// verworfen.
        /// </summary>
        public FehlerObjekt Speichere(ServerParameter parameter, TNachricht nachricht)
        {
            return _SessionFactory.CreateSession()
                .FuehreInTransaktionAus(dbZugriff => SpeichereInBestehenderTransaktion(parameter, nachricht, dbZugriff));
        }

        /// <summary>
        /// Speichert Kopf und, wenn er fehlerfrei gespeichert ist, die Positionen in der
        /// Transaktion des Aufrufers.
        /// </summary>
        public FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, TNachricht nachricht, IDbZugriff dbZugriff)
        {
            _Nachricht = nachricht;
            _DbZugriff = dbZugriff;
            FehlerObjekt fehler = _SpeichereNachrichtenkopf(parameter);
            if (fehler != null && fehler.HatFehler())
            {
                return fehler;
            }
            return _SpeichereNachrichtenpositionen(parameter);
        }

        /// <summary>
        /// Speichert die Nachrichten nacheinander in der Transaktion des Aufrufers; der erste
        /// Fehler beendet die Liste.
        /// </summary>
        public FehlerObjekt SpeichereListe(ServerParameter parameter, IList<TNachricht> nachrichten, IDbZugriff dbZugriff)
        {
            foreach (TNachricht nachricht in nachrichten)
            {
                FehlerObjekt fehler = SpeichereInBestehenderTransaktion(parameter, nachricht, dbZugriff);
                if (fehler != null && fehler.HatFehler())
                {
                    return fehler;
                }
            }
            return new FehlerObjekt();
        }

        protected abstract FehlerObjekt _SpeichereNachrichtenkopf(ServerParameter parameter);

        protected abstract FehlerObjekt _TrageNeuenSchluesselInKopfEin(ServerParameter parameter);

        protected abstract FehlerObjekt _SpeichereNachrichtenpositionen(ServerParameter parameter);

        protected abstract void _SchluesselFuerNachrichtenpositionEintragen(TPosition position, int schluessel);

        /// <summary>Speichert eine Position über den Positionsservice in der laufenden Transaktion.</summary>
        protected virtual FehlerObjekt _SpeichereNachrichtenposition(ServerParameter parameter, TPosition position)
        {
            return _ServicePosition.SpeichereInBestehenderTransaktion(parameter, position, _DbZugriff);
        }
    }
}
