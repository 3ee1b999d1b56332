/*
 * Types the data mapper contract to Wftp; adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWftpMapper : IDatenMapper<Wftp>
    {
    }
}
