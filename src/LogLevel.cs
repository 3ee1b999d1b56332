namespace ElvoNex
{
    /// <summary>
    /// Stufe eines Protokolleintrags. Die Namen, die der Code für dieselbe Stufe benutzt, haben
    /// denselben Wert.
    /// </summary>
    public enum LogLevel
    {
        Debug = 0,
        DEBUG = Debug,
        Fine = Debug,
        Trace = Debug,

        Information = 1,
        Info = Information,
        INFO = Information,
        Hinweis = Information,
        Start = Information,

        Warn = 2,
        Warning = Warn,
        WARNING = Warn,
        Warnung = Warn,

        Error = 3,
        ERROR = Error,
        error = Error,
        Fehler = Error,
        LogLevelFehler = Error,

        Fatal = 4
    }
}
