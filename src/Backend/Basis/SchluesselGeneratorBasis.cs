using System;
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Backend.Basis
{
    /// <summary>
    /// Zählt die Schlüssel jeder Tabelle in dbo.schluessel hoch. Der Zähler einer Tabelle beginnt
    /// über dem größten Schlüssel, den sie schon hat (Spalte &lt;tabelle&gt;_key_&lt;tabelle&gt;).
    /// </summary>
    public class SchluesselGeneratorBasis : ISchluesselGeneratorBasis
    {
        private readonly IAbfragenAusfuehrer _Abfrage;

        public SchluesselGeneratorBasis()
            : this(DatenzugriffFabrik.Erzeuge<IDbZugriff>())
        {
        }

        public SchluesselGeneratorBasis(IDbZugriff dbZugriff)
        {
            _Abfrage = new AbfragenAusfuehrer(dbZugriff);
        }

        public int HoleSchluesselFuer(ServerParameter serverParameter, string tabelle)
        {
            // Table and column names cannot be parameters; they come from the code, never from input.
            string sql =
                "INSERT INTO dbo.schluessel (schluessel_tabelle, schluessel_wert) " +
                "SELECT @Tabelle, LAST_INSERT_ID(IFNULL(MAX(" + tabelle + "_key_" + tabelle + "), 0) + 1) FROM dbo." + tabelle + " " +
                "ON DUPLICATE KEY UPDATE schluessel_wert = LAST_INSERT_ID(GREATEST(schluessel_wert + 1, VALUES(schluessel_wert))); " +
                "SELECT LAST_INSERT_ID();";
            object wert = _Abfrage.ErmittleWertAusStatement(serverParameter, sql, new[] { _Abfrage.ErzeugeParameter("@Tabelle", tabelle) }, CommandType.Text);
            return Convert.ToInt32(wert);
        }
    }
}
