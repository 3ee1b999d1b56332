/*
 * Key generator for Prok records, configured only by passing "prok" to the SchluesselGenerator
 * base.
 */
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.WebService
{
    public class ProkSchluesselGenerator : SchluesselGenerator
    {
        public ProkSchluesselGenerator()
            : base("prok")
        {
        }
    }
}
