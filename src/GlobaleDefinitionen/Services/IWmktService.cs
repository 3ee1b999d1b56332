/*
 * WCF service contract for Wmkt whose added operations handle mail account data. It creates a new
 * element, loads account data by key either with or without the decrypted password, and lists
 * accounts for SMTP sending and for mail retrieval as ObservableCollections.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWmktService : IServiceBasis<Wmkt>
    {
        [OperationContract]
        Wmkt ErstelleNeuesElement(ServerParameter serverParameter);

        [OperationContract]
        Wmkt HoleEmailKontodatenFuer(ServerParameter parameter, int keyWmkt);

        [OperationContract]
        Wmkt HoleEmailKontodatenMitEntschluesseltemKennwortFuer(ServerParameter parameter, int keyWmkt);

        [OperationContract]
        ObservableCollection<Wmkt> HoleAlleMailkontenFuerSmtpVersand(ServerParameter serverParameter);

        [OperationContract]
        ObservableCollection<Wmkt> HoleAlleMailkontenFuerMailAbruf(ServerParameter serverParameter);
    }
}
