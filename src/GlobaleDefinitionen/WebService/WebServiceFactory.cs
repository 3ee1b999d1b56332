using System.ServiceModel;

namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// Erzeugt Client-Proxys für Services anderer Teile des Programms, aus dem Client-Endpunkt der
    /// Konfiguration, der zum Vertrag passt.
    /// </summary>
    public class WebServiceFactory
    {
        public T CreateService<T>() where T : class
        {
            return new ChannelFactory<T>("*").CreateChannel();
        }
    }
}
