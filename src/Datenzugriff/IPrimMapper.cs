/*
 * Mapper for Prim objects, with the base mapper's read and save contract.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IPrimMapper : IDatenMapper<Prim>
    {
    }
}
