/*
 * Declares a parameterless void delegate, PiaWandlerSpeicherer, as its own type in the DCC
 * namespace.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport.DCC
{
	public delegate void PiaWandlerSpeicherer();
}
