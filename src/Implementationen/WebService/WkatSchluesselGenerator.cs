/*
 * Key generator whose base is configured with the name "wkat".
 */
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.WebService
{
    public class WkatSchluesselGenerator : SchluesselGenerator
    {
        public WkatSchluesselGenerator() : base("wkat")
        {
        }
    }
}
