/*
 * Key generator bound to the name "wksp"; everything else comes from SchluesselGenerator.
 */
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.WebService
{
public class WkspSchluesselGenerator : SchluesselGenerator
{
public WkspSchluesselGenerator() : base("wksp")
{
}
}
}
