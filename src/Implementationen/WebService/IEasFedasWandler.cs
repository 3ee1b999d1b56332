/*
 * Declares a contract where Wandle takes eas and fedas strings, and the get-only Eas and Fedas
 * properties are read back separately.
 */
namespace ElvoNex.Implementationen.WebService
{
	public interface IEasFedasWandler
	{
		string Eas { get; }
		string Fedas { get; }

		void Wandle(string eas, string fedas);
	}
}
