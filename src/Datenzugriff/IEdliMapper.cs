/*
 * Extends the generic data mapper for Edli with a lookup of the first record for a given status
 * byte.
 */
using GlobaleDefinitionen;
using System.Collections.ObjectModel;

namespace ElvoNex.Datenzugriff
{
    public interface IEdliMapper : IDatenMapper<Edli>
    {
        ObservableCollection<Edli> HoleErstenDatensatzFuer(ServerParameter serverParameter, byte status);
    }
}
