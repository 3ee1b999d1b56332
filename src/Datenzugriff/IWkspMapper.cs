/*
 * Types the data mapper contract to Wksp; adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWkspMapper : IDatenMapper<Wksp>
    {
    }
}
