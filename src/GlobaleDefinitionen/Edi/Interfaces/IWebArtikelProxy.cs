using System.ServiceModel;

namespace ElvoNex.GlobaleDefinitionen.Edi.Interfaces
{
    /// <summary>
    /// Proxy der Webartikel eines anderen Teils des Programms; der Code ruft keine Operation auf.
    /// </summary>
    [ServiceContract]
    public interface IWebArtikelProxy
    {
    }
}
