/*
 * Types the data mapper contract to Waob; adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWaobMapper : IDatenMapper<Waob>
    {
    }
}
