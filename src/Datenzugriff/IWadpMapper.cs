/*
 * Mapper for Wadp objects, with the base mapper's read and save contract.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWadpMapper : IDatenMapper<Wadp>
    {
    }
}
