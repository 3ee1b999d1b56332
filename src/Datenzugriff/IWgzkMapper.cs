/*
 * Types the data mapper contract to Wgzk; adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWgzkMapper : IDatenMapper<Wgzk>
    {
    }
}
