using System.Collections.Generic;

namespace Implementationen
{
    /// <summary>
    /// Zerlegt eine CSV-Datei in Datensätze der FileHelpers-Satzklasse T.
    /// </summary>
    public interface ICsvDateiZerleger<T> where T : class
    {
        List<T> Zerlege(string dateiname);
    }
}
