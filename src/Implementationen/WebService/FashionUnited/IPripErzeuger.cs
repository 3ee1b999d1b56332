/*
 * Declares a contract that produces one Prip from a LinSegment, alongside the KopSegment and the
 * server parameters.
 */
using ElvoNex.Datenzugriff.WebService;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.FashionUnited
{
	public interface IPripErzeuger
	{
		Prip Erzeuge(ServerParameter serverParameter, LinSegment linSegment, KopSegment kopSegment);
	}
}
