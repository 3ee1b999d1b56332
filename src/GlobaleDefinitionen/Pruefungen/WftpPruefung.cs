/*
 * Wftp check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WftpPruefung : Pruefung<Wftp>
    {
    }
}
