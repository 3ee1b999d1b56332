/*
 * Wraps an IDbZugriff to run SQL. Each call builds a command from SQL text and an optional
 * parameter array, runs it, and returns the command through BeendeBefehl, so the connection and
 * transaction decisions stay with the IDbZugriff. A reader is the exception: it stays open for the
 * caller, and closing it also closes a connection that belongs only to its command. ErmittleWert
 * converts one column of a read record into a CLR type.
 */
using System;
using System.Data;
using GlobaleDefinitionen;
using MySqlConnector;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt SQL-Statements über einen <see cref="IDbZugriff"/> aus.
    /// </summary>
    public class AbfragenAusfuehrer : IAbfragenAusfuehrer
    {
        private readonly IDbZugriff _DbZugriff;

        public AbfragenAusfuehrer(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
        }

        /// <summary>
        /// Enum values are bound as their Int32 number and null as DBNull.Value, because the
        /// provider does not take a null reference as SQL NULL.
        /// </summary>
        public IDataParameter ErzeugeParameter(string name, object wert)
        {
            if (wert != null && wert.GetType().IsEnum)
            {
                wert = Convert.ToInt32(wert);
            }
            return new MySqlParameter(name, wert ?? DBNull.Value);
        }

        public IDataReader ErstelleReader(ServerParameter serverParameter, string sql, IDataParameter[] parameter)
        {
            IDbCommand befehl = _ErstelleBefehl(sql, parameter, CommandType.Text);
            try
            {
                // The command is not ended on success because the reader still needs it; with
                // CloseConnection set outside a transaction, closing the reader releases the
                // connection.
                return befehl.ExecuteReader(_DbZugriff.LeserVerhalten);
            }
            catch
            {
                // On failure no reader exists to release the connection, so the command is ended
                // here before the exception is rethrown.
                _DbZugriff.BeendeBefehl(befehl);
                throw;
            }
        }

        public int FuehreStatementAus(ServerParameter serverParameter, string sql, IDataParameter[] parameter)
        {
            return FuehreStatementAus(serverParameter, sql, parameter, CommandType.Text);
        }

        public int FuehreStatementAus(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType commandType)
        {
            IDbCommand befehl = _ErstelleBefehl(sql, parameter, commandType);
            try
            {
                return befehl.ExecuteNonQuery();
            }
            finally
            {
                // Runs on success and on failure, so a connection opened for this single command
                // never stays open.
                _DbZugriff.BeendeBefehl(befehl);
            }
        }

        public object ErmittleWertAusStatement(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType commandType)
        {
            IDbCommand befehl = _ErstelleBefehl(sql, parameter, commandType);
            try
            {
                // Returns the first column of the first row, or null when there are no rows.
                return befehl.ExecuteScalar();
            }
            finally
            {
                _DbZugriff.BeendeBefehl(befehl);
            }
        }

        /// <summary>
        /// Der Wert der Spalte als <typeparamref name="TW"/>; für NULL und für eine Spalte, die das
        /// Ergebnis nicht hat, der Vorgabewert des Typs.
        /// </summary>
        public TW ErmittleWert<TW>(IDataRecord datensatz, string spalte)
        {
            // Names are compared case-insensitively, so "ECCL_ID" finds a column called eccl_id;
            // the first match wins.
            int index = -1;
            for (int i = 0; i < datensatz.FieldCount; i++)
            {
                if (string.Equals(datensatz.GetName(i), spalte, StringComparison.OrdinalIgnoreCase))
                {
                    index = i;
                    break;
                }
            }
            if (index < 0 || datensatz.IsDBNull(index))
            {
                return default(TW);
            }
            object wert = datensatz.GetValue(index);
            // For int? the target is int, so a read long 5 is not an int instance;
            // Convert.ChangeType turns it into 5, which is then cast to int?.
            Type ziel = Nullable.GetUnderlyingType(typeof(TW)) ?? typeof(TW);
            if (ziel.IsInstanceOfType(wert))
            {
                return (TW)wert;
            }
            if (ziel.IsEnum)
            {
                // A stored number such as 2 becomes the enum member with that value.
                return (TW)Enum.ToObject(ziel, wert);
            }
            return (TW)Convert.ChangeType(wert, ziel, System.Globalization.CultureInfo.InvariantCulture);
        }

        private IDbCommand _ErstelleBefehl(string sql, IDataParameter[] parameter, CommandType commandType)
        {
            IDbCommand befehl = _DbZugriff.ErstelleBefehl(sql, commandType);
            // A null array means the command has no parameters.
            if (parameter != null)
            {
                foreach (IDataParameter p in parameter)
                {
                    befehl.Parameters.Add(p);
                }
            }
            return befehl;
        }
    }
}
