/*
 * Types the data mapper contract to Wkli; adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWkliMapper : IDatenMapper<Wkli>
    {
    }
}
