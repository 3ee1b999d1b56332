using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Operationen, die jeder Service über einer Tabelle anbietet; im Vertrag heißen sie
    /// IServiceBasis/HoleAlle usw.
    /// </summary>
    [ServiceContract(Name = "IServiceBasis")]
    public interface IServiceBasis<T>
    {
        [OperationContract]
        ObservableCollection<T> HoleAlle(ServerParameter serverParameter);

        [OperationContract]
        ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        [OperationContract]
        FehlerObjekt Speichere(ServerParameter serverParameter, T element);

        [OperationContract]
        FehlerObjekt SpeichereListe(ServerParameter serverParameter, IList<T> elemente);

        /// <summary>Bindet den Service an den Zugang (die Transaktion) des Aufrufers; nur im Prozess.</summary>
        void InitialisiereImplementation(IDbZugriff dbZugriff);
    }
}
