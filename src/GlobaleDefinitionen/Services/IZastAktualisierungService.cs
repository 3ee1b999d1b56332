using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Aufbau der Suchtabellen und Prüfung der Speichertabellen.
    /// </summary>
    [ServiceContract]
    public interface IZastAktualisierungService
    {
        [OperationContract]
        FehlerObjekt AktualisiereZast(ServerParameter parameter);

        [OperationContract]
        FehlerObjekt StelleSicherDasDieMemoryTabellenGefuelltSind(ServerParameter parameter);
    }
}
