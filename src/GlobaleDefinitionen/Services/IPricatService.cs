using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Import eines Preiskatalogs (PRICAT) in einer Transaktion.
    /// </summary>
    [ServiceContract]
    public interface IPricatService
    {
        [OperationContract]
        FehlerObjekt Speichere(ServerParameter parameter, Pricat pricat);
    }
}
