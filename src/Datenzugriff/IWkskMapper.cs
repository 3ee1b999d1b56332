/*
 * Types the data mapper contract to Wksk; adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWkskMapper : IDatenMapper<Wksk>
    {
    }
}
