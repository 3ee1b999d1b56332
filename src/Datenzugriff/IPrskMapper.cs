/*
 * Mapper for Prsk objects, with the base mapper's read and save contract.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IPrskMapper : IDatenMapper<Prsk>
    {
    }
}
