using System;

namespace Implementationen
{
    /// <summary>
    /// Liefert das aktuelle Datum; an einer Stelle, damit alle Zeitstempel gleich entstehen.
    /// </summary>
    public static class DatumsBereitsteller
    {
        public static DateTime Jetzt()
        {
            return DateTime.Now;
        }
    }
}
