/*
 * Types the data mapper contract to Warm; adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWarmMapper : IDatenMapper<Warm>
    {
    }
}
