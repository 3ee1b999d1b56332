/*
 * Types the data mapper contract to Wkat; adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWkatMapper : IDatenMapper<Wkat>
    {
    }
}
