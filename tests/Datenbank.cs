/*
 * Test helpers that run SQL directly against the test database. Each call opens its own
 * connection, so it sees only committed data and stays outside any transaction of the code under
 * test.
 */
using System;
using System.Configuration;
using MySqlConnector;

namespace Backend.Tests
{
    /// <summary>
    /// Direct access to the test database that .ci/run starts (db/start.sh), to lay out rows and
    /// read back what the code under test wrote.
    /// </summary>
    public static class Datenbank
    {
        /// <summary>
        /// Read once, when the class is first used; a missing "Datenbank" entry makes that first
        /// use fail.
        /// </summary>
        public static readonly string Verbindung = ConfigurationManager.ConnectionStrings["Datenbank"].ConnectionString;

        public static void Ausfuehren(string sql, params object[] werte)
        {
            using (var verbindung = new MySqlConnection(Verbindung))
            {
                verbindung.Open();
                using (var befehl = new MySqlCommand(sql, verbindung))
                {
                    for (int i = 0; i < werte.Length; i++)
                    {
                        // Values bind by position as @p0, @p1 and so on, and null is sent as SQL
                        // NULL.
                        befehl.Parameters.AddWithValue("@p" + i, werte[i] ?? DBNull.Value);
                    }
                    befehl.ExecuteNonQuery();
                }
            }
        }

        public static object Wert(string sql, params object[] werte)
        {
            using (var verbindung = new MySqlConnection(Verbindung))
            {
                verbindung.Open();
                using (var befehl = new MySqlCommand(sql, verbindung))
                {
                    for (int i = 0; i < werte.Length; i++)
                    {
                        befehl.Parameters.AddWithValue("@p" + i, werte[i] ?? DBNull.Value);
                    }
                    // Returns the first column of the first row; SQL NULL comes back as DBNull.
                    return befehl.ExecuteScalar();
                }
            }
        }
    }
}
