using System;
using MySqlConnector;

namespace Backend.Tests
{
    /// <summary>
    /// Direct access to the test database that .ci/run starts (db/start.sh), to lay out rows and
    /// read back what the code under test wrote.
    /// </summary>
    public static class Datenbank
    {
        public const string Verbindung = "Server=127.0.0.1;Port=33316;User ID=app;Password=app;Database=dbo";

        public static void Ausfuehren(string sql, params object[] werte)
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
                    return befehl.ExecuteScalar();
                }
            }
        }
    }
}
