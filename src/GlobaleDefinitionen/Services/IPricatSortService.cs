using System.ServiceModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Import und Laden der Sortimente eines Preiskatalogs.
    /// </summary>
    [ServiceContract]
    public interface IPricatSortService
    {
        [OperationContract]
        FehlerObjekt Speichere(ServerParameter parameter, PricatSort pricatSort);

        [OperationContract]
        PricatSort LadeFuer(ServerParameter parameter, Prik katalog);
    }
}
