/*
 * Mapper for Frgg objects, with the base mapper's read and save contract.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFrggMapper : IDatenMapper<Frgg>
    {
    }
}
