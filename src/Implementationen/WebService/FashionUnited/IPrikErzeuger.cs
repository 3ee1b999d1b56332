/*
 * Declares a contract that produces a Prik from an EnvSegment, a KopSegment and a file name.
 */
using ElvoNex.Datenzugriff.WebService;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.FashionUnited
{
	public interface IPrikErzeuger
	{
		Prik Erzeuge(EnvSegment envSegment, KopSegment kopSegment, string dateiname);
	}
}
