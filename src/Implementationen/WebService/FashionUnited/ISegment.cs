/*
 * Declares a contract for objects that report a string identifier through ErmittleId.
 */
namespace ElvoNex.Implementationen.WebService.FashionUnited
{
	public interface ISegment
	{
		string ErmittleId();
	}
}
