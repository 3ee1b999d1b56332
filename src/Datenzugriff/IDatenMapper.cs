using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Lesen und Speichern der Datenobjekte einer Tabelle.
    /// </summary>
    public interface IDatenMapper<T> where T : class, IAbbildung
    {
        /// <summary>Die Fehler der letzten Speicherung; kann null sein.</summary>
        FehlerObjekt AktuelleFehlermeldungen { get; set; }

        ObservableCollection<T> HoleAlle(ServerParameter serverParameter);

        ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        /// <summary>Fügt ein, ändert oder löscht, je nach <see cref="IAbbildung.Status"/>.</summary>
        void Speichere(ServerParameter serverParameter, T element);

        void SpeichereListe(ServerParameter serverParameter, IList<T> elemente);

        void Loesche(ServerParameter serverParameter, T element);

        /// <summary>Ersetzt den Ausführer der Statements, z.B. durch einen in einer Transaktion.</summary>
        void SetAbfrage(IAbfragenAusfuehrer abfragenAusfuehrer);
    }
}
