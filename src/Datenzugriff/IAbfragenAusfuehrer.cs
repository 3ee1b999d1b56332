/*
 * Contract for running SQL over a database connection: creating parameters, getting a reader, row
 * counts, a single value, and converting column values.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt SQL-Statements über einen Datenbankzugang aus.
    /// </summary>
    public interface IAbfragenAusfuehrer
    {
        /// <summary>
        /// A null value is bound as SQL NULL.
        /// </summary>
        IDataParameter ErzeugeParameter(string name, object wert);

        /// <summary>Der Aufrufer schließt den Leser.</summary>
        IDataReader ErstelleReader(ServerParameter serverParameter, string sql, IDataParameter[] parameter);

        int FuehreStatementAus(ServerParameter serverParameter, string sql, IDataParameter[] parameter);

        int FuehreStatementAus(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType commandType);

        /// <summary>
        /// Returns the command's single value, or null when no row is returned.
        /// </summary>
        object ErmittleWertAusStatement(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType commandType);

        TW ErmittleWert<TW>(IDataRecord datensatz, string spalte);
    }
}
