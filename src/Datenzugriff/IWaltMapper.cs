/*
 * Types the data mapper contract to Walt; adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWaltMapper : IDatenMapper<Walt>
    {
    }
}
