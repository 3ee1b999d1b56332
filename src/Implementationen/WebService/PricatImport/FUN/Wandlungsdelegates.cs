/*
 * Declares two parameterless void delegate types, PiaWandlerSpeicherer and QtyWandlerSpeicherer,
 * in the FUN namespace.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport.FUN
{
	public delegate void PiaWandlerSpeicherer();
	public delegate void QtyWandlerSpeicherer();
}
