using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Angaben zur laufenden Anwendung.
    /// </summary>
    public static class IpOsApp
    {
        /// <summary>Kennung des Anwenders, unter dem der Prozess läuft.</summary>
        public static string AnwenderNummer = Environment.UserName;
    }
}
