/*
 * Passes calls straight through to a Newtonsoft JsonTextReader created over the given TextReader.
 * Read advances to the next token. TokenType and Value describe the current token.
 */
using System.IO;
using Newtonsoft.Json;

namespace ElvoNex.Implementationen.WebService
{
    public class JsonTextReaderAdapter : IJsonTextReaderAdapter
    {
        private readonly JsonTextReader _JsonReader;

        public JsonTextReaderAdapter(TextReader textReader)
        {
            _JsonReader = new JsonTextReader(textReader);
        }

        public object Value
        {
            get
            {
                return _JsonReader.Value;
            }
        }

        public JsonToken TokenType
        {
            get
            {
                return _JsonReader.TokenType;
            }
        }

        /// <summary>
        /// Returns false once the input is exhausted; before the first call TokenType is None.
        /// </summary>
        public bool Read()
        {
            return _JsonReader.Read();
        }
    }
}
