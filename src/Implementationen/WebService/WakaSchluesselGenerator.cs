/*
 * Key generator that passes the table prefix "waka" to its base.
 */
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.WebService
{
    public class WakaSchluesselGenerator : SchluesselGenerator
    {
        public WakaSchluesselGenerator() : base("waka")
        { }
    }
}
