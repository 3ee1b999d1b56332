using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Service für Kopf oder Positionen eines Nachrichtenimports; speichert auch in der Transaktion
    /// des Aufrufers.
    /// </summary>
    public interface INachrichtenImportImplementation<T>
    {
        void InitialisiereImplementation(IDbZugriff dbZugriff);

        FehlerObjekt Speichere(ServerParameter parameter, T element);

        FehlerObjekt SpeichereListe(ServerParameter parameter, IList<T> elemente);

        /// <summary>Speichert die Liste in der Transaktion des übergebenen Zugangs.</summary>
        FehlerObjekt SpeichereListe(ServerParameter parameter, IList<T> elemente, IDbZugriff dbZugriff);

        ObservableCollection<T> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

        /// <summary>Speichert das Element in der Transaktion des übergebenen Zugangs.</summary>
        FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, T element, IDbZugriff dbZugriff);
    }
}
