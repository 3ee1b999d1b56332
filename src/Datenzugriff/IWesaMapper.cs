/*
 * Extends the Wesa data mapper with a method that deletes all records.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWesaMapper : IDatenMapper<Wesa>
    {
        void AllesLoeschen(ServerParameter serverParameter);
    }
}
