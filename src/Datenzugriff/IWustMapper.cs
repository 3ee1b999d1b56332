/*
 * Types the data mapper contract to Wust; adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWustMapper : IDatenMapper<Wust>
    {
    }
}
