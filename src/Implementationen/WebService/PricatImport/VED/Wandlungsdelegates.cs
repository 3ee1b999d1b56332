/*
 * Declares three parameterless void delegate types, PiaWandlerSpeicherer, QtyWandlerSpeicherer and
 * MeaWandlerSpeicherer, in the VED namespace.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport.VED
{
	public delegate void PiaWandlerSpeicherer();
	public delegate void QtyWandlerSpeicherer();
	public delegate void MeaWandlerSpeicherer();
}
