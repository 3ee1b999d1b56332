/*
 * Read-only mapper for eccl: only the select statement is set, so only HoleAlle and
 * HoleAlleFuerFilter have SQL to run, and each row becomes an Eccl with status Geladen.
 */
using System.Data;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper für das Datenbankobjekt Eccl; er liest nur.
    /// </summary>
    public class EcclMapper : DatenMapper<global::GlobaleDefinitionen.Eccl>, IEcclMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.eccl ";
        }

        /// <summary>
        /// No key check; the mapper does not write.
        /// </summary>
        protected override void _PruefeSchluesselFelder(global::GlobaleDefinitionen.Eccl element)
        {
        }

        public override global::GlobaleDefinitionen.Eccl ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new global::GlobaleDefinitionen.Eccl
            {
                eccl_gln = _ErmittleWert<string>(datensatz, "eccl_gln"),
                eccl_id = _ErmittleWert<string>(datensatz, "eccl_id"),
                Status = global::GlobaleDefinitionen.ElementStatus.Geladen
            };
        }

        /// <summary>
        /// Both lists are empty because no statement of this mapper takes parameters.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(global::GlobaleDefinitionen.Eccl element)
        {
            return new IDataParameter[0];
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(global::GlobaleDefinitionen.Eccl element)
        {
            return new IDataParameter[0];
        }
    }
}
