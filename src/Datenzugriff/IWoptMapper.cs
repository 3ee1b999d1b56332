/*
 * Extends the Wopt data mapper with a lookup of all entries for one option number.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IWoptMapper : IDatenMapper<Wopt>
    {
        IList<Wopt> HoleFuerOption(ServerParameter parameter, int optiOption);
    }
}
