/*
 * Mapper for dbo.frgg, whose rows are identified by the pair frgg_gg and frgg_druckgroesse. It
 * sets the statements that the base uses for reading, inserting, updating and deleting, turns each
 * row into a Frgg, and binds the key pair, plus frgg_pos_ref when saving.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Datenzugriff für die Frgg-Tabelle, die Größen der Größengänge.
    /// </summary>
    public class FrggMapper : DatenMapper<Frgg>, IFrggMapper
    {
        /// <summary>
        /// Definiert die SQL-Statements, welche im MapperBasis-Objekt verwendet werden.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.frgg ";
            _SqlSelectEinen = "SELECT * FROM dbo.frgg WHERE frgg_gg = @FrggGg AND frgg_druckgroesse = @FrggDruckgroesse";
            _SqlDelete = "DELETE FROM dbo.frgg WHERE frgg_gg = @FrggGg AND frgg_druckgroesse = @FrggDruckgroesse";
            // Only frgg_pos_ref changes; the key pair selects the row, so an update cannot change
            // a key.
            _SqlUpdate = "UPDATE dbo.frgg SET frgg_pos_ref = @FrggPosRef WHERE frgg_gg = @FrggGg AND frgg_druckgroesse = @FrggDruckgroesse";
            _SqlInsert = "INSERT dbo.frgg (frgg_gg, frgg_druckgroesse, frgg_pos_ref) VALUES (@FrggGg, @FrggDruckgroesse, @FrggPosRef)";
            _SqlDeleteFuerFilter = "DELETE FROM dbo.frgg ";
        }

        /// <summary>
        /// No check runs, so null keys are bound as DBNull, and "frgg_gg = NULL" matches no row:
        /// the update or delete affects nothing.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Frgg element)
        {
        }

        public override Frgg ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Frgg
            {
                frgg_gg = _ErmittleWert<string>(datensatz, "frgg_gg"),
                frgg_druckgroesse = _ErmittleWert<string>(datensatz, "frgg_druckgroesse"),
                frgg_pos_ref = _ErmittleWert<int?>(datensatz, "frgg_pos_ref"),
                Status = ElementStatus.Unchanged
            };
        }

        /// <summary>
        /// The same three values serve the insert and the update.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Frgg element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@FrggGg", element.frgg_gg),
                Abfragen.ErzeugeParameter("@FrggDruckgroesse", element.frgg_druckgroesse),
                Abfragen.ErzeugeParameter("@FrggPosRef", element.frgg_pos_ref)
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Frgg element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@FrggGg", element.frgg_gg),
                Abfragen.ErzeugeParameter("@FrggDruckgroesse", element.frgg_druckgroesse)
            };
        }
    }
}
