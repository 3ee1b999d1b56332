using System.Data;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Zugang zur Datenbank: eine Verbindung, in einer Transaktion, solange eine offen ist.
    /// </summary>
    public interface IDbZugriff
    {
        void SetzeCommandTimeout(int sekunden);

        /// <summary>
        /// Ein Befehl auf einer geöffneten Verbindung, in der offenen Transaktion, wenn es eine gibt.
        /// Ohne Transaktion gehört die Verbindung dem Befehl und wird mit dessen Leser oder
        /// <see cref="BeendeBefehl"/> geschlossen.
        /// </summary>
        IDbCommand ErstelleBefehl(string sql, CommandType commandType);

        /// <summary>Schließt die Verbindung eines Befehls, der keinen Leser geöffnet hat.</summary>
        void BeendeBefehl(IDbCommand befehl);

        /// <summary>Ein Leser schließt die Verbindung des Befehls mit sich, wenn sie dem Befehl gehört.</summary>
        CommandBehavior LeserVerhalten { get; }
    }
}
