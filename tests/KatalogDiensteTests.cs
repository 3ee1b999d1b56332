using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The catalogue services as WCF services: each opens with its contracts, and a call goes over SOAP.
    /// </summary>
    [Collection("Datenbank")]
    public class KatalogDiensteTests
    {
        private static bool _IstVertrag(Type typ)
        {
            return typ.GetCustomAttributes(typeof(ServiceContractAttribute), false).Any();
        }

        /// <summary>
        /// Mono's ServiceHost leaves a TransactionScope on the thread that opens or closes it, in which
        /// MySqlConnector would enlist that thread's connections; so the host is opened and closed on a thread of its own.
        /// </summary>
        private static void _AufEigenemThread(Action aktion)
        {
            var thread = new Thread(() => aktion());
            thread.Start();
            thread.Join();
        }

        [Fact]
        public void JederKatalogdienstOeffnetUndEinKatalogKommtUeberSoap()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string basis = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            var dienste = typeof(PricatImplementation).Assembly.GetTypes()
                .Where(t => t.Namespace != null && t.Namespace.StartsWith("ElvoNex.Implementationen.WebService") && t.GetInterfaces().Any(_IstVertrag));
            foreach (Type dienst in dienste)
            {
                var host = new ServiceHost(dienst, new Uri(basis + dienst.Name));
                foreach (Type vertrag in dienst.GetInterfaces().Where(i => _IstVertrag(i) && !dienst.GetInterfaces().Any(j => j != i && i.IsAssignableFrom(j))))
                {
                    host.AddServiceEndpoint(vertrag, new BasicHttpBinding(), vertrag.Name);
                }
                _AufEigenemThread(host.Open);
                if (dienst == typeof(PricatImplementation))
                {
                    Datenbank.Ausfuehren("DELETE FROM prik; DELETE FROM prip");
                    var pricat = new Pricat { Kopf = new Prik { Status = ElementStatus.Neu, prik_gln_lieferant = "4000019", prik_erstelldatum = new DateTime(2024, 1, 15) } };
                    pricat.Positionen.Add(new Prip { Status = ElementStatus.Neu, prip_key_prip = 1 });
                    IPricatService kanal = ChannelFactory<IPricatService>.CreateChannel(new BasicHttpBinding(), new EndpointAddress(basis + dienst.Name + "/IPricatService"));

                    Assert.False(kanal.Speichere(new ServerParameter { UserId = "soap" }, pricat).HatFehler());
                    Assert.Equal(1L, Datenbank.Wert("SELECT COUNT(*) FROM prip JOIN prik ON prik_key_prik = prip_key_prik"));
                }
                _AufEigenemThread(host.Close);
            }
        }
    }
}
