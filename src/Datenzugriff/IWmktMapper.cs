/*
 * Extends the Wmkt data mapper for mail accounts. It provides a new code, the account data for one
 * key either as stored or with the password decrypted, and account lists for SMTP sending and for
 * mail fetching.
 */
using GlobaleDefinitionen;
using System.Collections.ObjectModel;

namespace ElvoNex.Datenzugriff
{
    public interface IWmktMapper : IDatenMapper<Wmkt>
    {
        string HoleNeuesKennzeichen(ServerParameter serverParameter);
        Wmkt HoleEmailKontodatenFuer(ServerParameter parameter, int keyWmkt);
        Wmkt HoleEmailKontodatenMitEntschluesseltemKennwortFuer(ServerParameter parameter, int keyWmkt);
        ObservableCollection<Wmkt> HoleAlleMailkontenFuerSmtpVersand(ServerParameter serverParameter);
        ObservableCollection<Wmkt> HoleAlleMailkontenFuerMailAbruf(ServerParameter serverParameter);
    }
}
