using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
	/// <summary>
	/// Erstellt aus einem Json-Reader eine Liste von EANs.
	/// </summary>
	public interface ISchaufensterArtikeldatenEanListeErsteller
	{
		/// <summary>
		/// The reader is shared with other consumers, so each token this call reads is no longer
		/// available to the next reader of the stream.
		/// </summary>
		List<string> Erstelle(IJsonTextReaderAdapter jsonReader);

	}
}
