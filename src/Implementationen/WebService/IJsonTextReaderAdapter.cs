/*
 * Mirrors three members of Newtonsoft.Json's reader: Read advances to the next token, while
 * TokenType and Value describe the current one.
 */
using Newtonsoft.Json;

namespace ElvoNex.Implementationen.WebService
{

	public interface IJsonTextReaderAdapter
	{

		bool Read();
		JsonToken TokenType { get; }
		object Value { get; }

	}
}
