using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IFrggService : IServiceBasis<Frgg>
    {
        /// <summary>
        /// true, wenn der Größengang mindestens eine Größe hat.
        /// </summary>
        [OperationContract]
        bool GibtEsDenGroessengang(ServerParameter parameter, string groessengang);
    }
}
