/*
 * Extends the Wknd data mapper with a query that returns ECC customers.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IWkndMapper : IDatenMapper<Wknd>
    {
        IList<Wknd> HoleEccKunden(ServerParameter serverParameter);
    }
}
