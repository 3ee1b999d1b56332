/*
 * Extends the Sart data mapper with one method that refreshes article keys.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ISartMapper : IDatenMapper<Sart>
    {
        void AktualisiereArtikelSchluessel(ServerParameter parameter);
    }
}
