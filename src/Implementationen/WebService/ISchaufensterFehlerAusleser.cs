using GlobaleDefinitionen;
using Newtonsoft.Json;

namespace ElvoNex.Implementationen.WebService
{
	/// <summary>
	/// Liest Fehler aus einem Json-Reader aus.
	/// </summary>
	public interface ISchaufensterFehlerAusleser
	{
		/// <summary>
		/// Reads from the same reader position the caller has reached, so it has to be called where
		/// the error part of the JSON starts.
		/// </summary>
		void WerteAus(ServerParameter serverParameter, IJsonTextReaderAdapter jsonReader);
	}
}
