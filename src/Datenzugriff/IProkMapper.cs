/*
 * Extends the Prok data mapper with a query for catalogs that have not been created yet.
 */
using GlobaleDefinitionen;
using System.Collections.ObjectModel;

namespace ElvoNex.Datenzugriff
{
    public interface IProkMapper : IDatenMapper<Prok>
    {
        ObservableCollection<Prok> HoleAlleNichtAngelegteKataloge(ServerParameter parameter);
    }
}
