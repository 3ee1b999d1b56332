/*
 * Extends the Wesk data mapper with a method that deletes all records.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWeskMapper : IDatenMapper<Wesk>
    {
        void AllesLoeschen(ServerParameter serverParameter);
    }
}
