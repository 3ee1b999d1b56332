/*
 * Types the data mapper contract to Wkpr; adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWkprMapper : IDatenMapper<Wkpr>
    {
    }
}
