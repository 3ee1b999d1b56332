using System.Net;

namespace Implementationen
{
    /// <summary>
    /// Ruft eine Adresse per HTTP GET auf.
    /// </summary>
    public interface IUriAufrufer
    {
        /// <summary>
        /// Ruft die Adresse auf und gibt den HTTP-Status zurück; ohne Verbindung wirft der Aufruf.
        /// </summary>
        HttpStatusCode RufeAuf(string uri);

        /// <summary>
        /// Der Antworttext des letzten Aufrufs.
        /// </summary>
        string Antwort { get; }
    }
}
