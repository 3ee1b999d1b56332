/*
 * Key generator that passes "prik" to its SchluesselGenerator base constructor.
 */
using ElvoNex.Datenzugriff;
namespace ElvoNex.Implementationen.WebService
{
    public class PrikSchluesselGenerator : SchluesselGenerator
    {
        public PrikSchluesselGenerator()
            : base("prik")
        {
        }
    }
}
