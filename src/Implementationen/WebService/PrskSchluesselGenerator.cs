/*
 * Key generator that passes "prsk" to its SchluesselGenerator base constructor.
 */
using ElvoNex.Datenzugriff;
namespace ElvoNex.Implementationen.WebService
{
    public class PrskSchluesselGenerator : SchluesselGenerator
    {
        public PrskSchluesselGenerator()
            : base("prsk")
        {
        }
    }
}
