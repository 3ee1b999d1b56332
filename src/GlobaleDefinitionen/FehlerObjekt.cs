/*
 * Collects error messages with their numbers as the outcome of an operation, and lets callers
 * merge the results of several steps through AddRange. HatFehler, not Count, decides failure,
 * because entries numbered keine are kept but do not count as errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ergebnis einer Operation: eine leere Liste bedeutet Erfolg.
    /// </summary>
    [DataContract]
    public class FehlerObjekt
    {
        public FehlerObjekt()
        {
            Fehlermeldungen = new List<Fehler>();
        }

        public FehlerObjekt(string fehlermeldung)
            : this(fehlermeldung, null)
        {
        }

        public FehlerObjekt(string fehlermeldung, Exception exception, FehlerNummer nummer = FehlerNummer.MiscError)
            : this()
        {
            Fehlermeldungen.Add(new Fehler { Fehlermeldung = fehlermeldung, Nummer = nummer });
        }

        public FehlerObjekt(FehlerNummer nummer)
            : this()
        {
            // Uses the enum name as the message; for example, DatenbankFehler gives the text
            // "DatenbankFehler".
            Fehlermeldungen.Add(new Fehler { Fehlermeldung = nummer.ToString(), Nummer = nummer });
        }

        public FehlerObjekt(List<Fehler> fehlermeldungen)
        {
            // Uses the given list itself as storage; null starts an empty one.
            Fehlermeldungen = fehlermeldungen ?? new List<Fehler>();
        }

        [DataMember]
        public List<Fehler> Fehlermeldungen { get; set; }

        /// <summary>Schlüssel des zuletzt eingefügten Datensatzes, falls der Mapper ihn setzt.</summary>
        [DataMember]
        public string EingefuegterSchluessel { get; set; }

        public int Count
        {
            get { return Fehlermeldungen.Count; }
        }

        public bool HatFehler()
        {
            // Example: a single entry numbered keine gives Count 1 but HatFehler false; an entry
            // with any other number makes it true.
            return Fehlermeldungen.Any(f => f.Nummer != FehlerNummer.keine);
        }

        public void Add(Fehler fehler)
        {
            Fehlermeldungen.Add(fehler);
        }

        public void Add(string fehlermeldung)
        {
            // The new Fehler keeps its default number MiscError, so it counts as an error.
            Fehlermeldungen.Add(new Fehler { Fehlermeldung = fehlermeldung });
        }

        /// <summary>Fügt die mit den Werten formatierte Meldung an; ohne Werte (null) die Meldung selbst.</summary>
        public void Add(string fehlermeldung, params object[] werte)
        {
            // Add("Datei {0} fehlt", "a.edi") stores "Datei a.edi fehlt"; a call with the message
            // alone binds to Add(string) instead.
            Add(werte == null ? fehlermeldung : string.Format(fehlermeldung, werte));
        }

        public void AddRange(FehlerObjekt fehlerObjekt)
        {
            // A null object, or one whose list is null, adds nothing.
            if (fehlerObjekt != null && fehlerObjekt.Fehlermeldungen != null)
            {
                Fehlermeldungen.AddRange(fehlerObjekt.Fehlermeldungen);
            }
        }

        public override string ToString()
        {
            return string.Join(Environment.NewLine, Fehlermeldungen.Select(f => f.Fehlermeldung));
        }
    }
}
