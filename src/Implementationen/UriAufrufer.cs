/*
 * Sends a GET request and keeps the reply body in Antwort, so a caller reads the status and the
 * text of the same call.
 */
using System.IO;
using System.Net;
using System.Text;

namespace Implementationen
{
    /// <summary>
    /// HTTP GET über System.Net; liefert den Status und den Antworttext, auch bei Fehlerstatus.
    /// </summary>
    public class UriAufrufer : IUriAufrufer
    {
        public string Antwort { get; private set; }

        public HttpStatusCode RufeAuf(string uri)
        {
            // Cleared first, so a call that throws without any HTTP reply leaves no text from the
            // previous call.
            Antwort = string.Empty;
            var anfrage = (HttpWebRequest)WebRequest.Create(uri);
            try
            {
                using (var antwort = (HttpWebResponse)anfrage.GetResponse())
                {
                    return _LiesAntwort(antwort);
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                // A 4xx or 5xx reply arrives as a WebException that carries the response, and its
                // body and status are still read. Errors with no response, such as a failed
                // connection, are not caught here.
                using (var antwort = (HttpWebResponse)ex.Response)
                {
                    return _LiesAntwort(antwort);
                }
            }
        }

        private HttpStatusCode _LiesAntwort(HttpWebResponse antwort)
        {
            using (var leser = new StreamReader(antwort.GetResponseStream(), Encoding.UTF8))
            {
                Antwort = leser.ReadToEnd();
            }
            return antwort.StatusCode;
        }
    }
}
