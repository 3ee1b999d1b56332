/*
 * Key generator that passes the table prefix "walt" to its base.
 */
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.WebService
{
    public class WaltSchluesselGenerator : SchluesselGenerator
    {
        public WaltSchluesselGenerator() : base("walt")
        { }
    }
}
