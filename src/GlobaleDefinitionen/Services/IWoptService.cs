using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWoptService : IServiceBasis<Wopt>
    {
        /// <summary>Der Wert einer Systemoption als <typeparamref name="T1"/>; nur im Prozess, WCF trägt keinen generischen Aufruf.</summary>
        T1 HoleOption<T1>(ServerParameter serverParameter, int optionsNummer);
    }
}
