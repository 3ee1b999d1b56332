/*
 * Creates commands on MySQL connections through MySqlConnector. Outside a transaction each command
 * opens and owns its own connection, and BeendeBefehl or a reader with CloseConnection closes it.
 * BeginneTransaktion opens one shared connection and transaction for all following commands until
 * BeendeTransaktion.
 */
using System.Data;
using MySqlConnector;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Zugang zu MariaDB/MySQL. Ohne Transaktion öffnet jeder Befehl eine eigene Verbindung; während
    /// einer Transaktion laufen alle Befehle über deren Verbindung.
    /// </summary>
    public class DbZugriff : IDbZugriff
    {
        private readonly string _Verbindungszeichenfolge;
        private int? _CommandTimeout;
        private MySqlConnection _Verbindung;
        private MySqlTransaction _Transaktion;

        public DbZugriff(string verbindungszeichenfolge)
        {
            _Verbindungszeichenfolge = verbindungszeichenfolge;
        }

        public void SetzeCommandTimeout(int sekunden)
        {
            // Applies only to commands created after this call.
            _CommandTimeout = sekunden;
        }

        public IDbCommand ErstelleBefehl(string sql, CommandType commandType)
        {
            MySqlConnection verbindung = _Verbindung;
            // Only when no transaction is open is a new connection opened, and it belongs to this
            // command.
            if (verbindung == null)
            {
                verbindung = new MySqlConnection(_Verbindungszeichenfolge);
                verbindung.Open();
            }
            var befehl = new MySqlCommand(sql, verbindung, _Transaktion) { CommandType = commandType };
            if (_CommandTimeout.HasValue)
            {
                befehl.CommandTimeout = _CommandTimeout.Value;
            }
            return befehl;
        }

        public void BeendeBefehl(IDbCommand befehl)
        {
            // The shared transaction connection stays open; only a command's own connection is
            // disposed.
            if (_Transaktion == null)
            {
                befehl.Connection.Dispose();
            }
            befehl.Dispose();
        }

        /// <summary>Ein Leser schließt die Verbindung des Befehls mit sich, wenn sie dem Befehl gehört.</summary>
        public CommandBehavior LeserVerhalten
        {
            // Inside a transaction the reader must not close the shared connection.
            get { return _Transaktion == null ? CommandBehavior.CloseConnection : CommandBehavior.Default; }
        }

        public void BeginneTransaktion()
        {
            _Verbindung = new MySqlConnection(_Verbindungszeichenfolge);
            _Verbindung.Open();
            _Transaktion = _Verbindung.BeginTransaction();
        }

        /// <summary>
        /// Must follow BeginneTransaktion. Whether the commit or rollback succeeds or throws, the
        /// transaction and connection are disposed and cleared, so later commands open their own
        /// connections again.
        /// </summary>
        public void BeendeTransaktion(bool festschreiben)
        {
            try
            {
                if (festschreiben)
                {
                    _Transaktion.Commit();
                }
                else
                {
                    _Transaktion.Rollback();
                }
            }
            finally
            {
                _Transaktion.Dispose();
                _Verbindung.Dispose();
                _Transaktion = null;
                _Verbindung = null;
            }
        }
    }
}
