using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.WebService
{
    /// <summary>
    /// Key generator for the "wart" table.
    /// </summary>
    public class WartSchluesselGenerator : SchluesselGenerator
    {
        public WartSchluesselGenerator()
            : base("wart")
        {
        }
    }
}
