/*
 * Key generator bound to the name "wksk", with all behaviour inherited from SchluesselGenerator.
 */
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.WebService
{
public class WkskSchluesselGenerator : SchluesselGenerator
{
public WkskSchluesselGenerator() : base("wksk")
{
}
}
}
