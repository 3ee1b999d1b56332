using System;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class EdliMapper : DatenMapper<Edli>, IEdliMapper
    {
        protected string _SqlSelectErstenDatensatzFuerStatus;

        #region ..versteckte Methoden..

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list uses the same unfiltered query as the full select.
            _SqlSelectKurzliste = "SELECT * FROM dbo.edli ";
            // LIMIT 1 has no ORDER BY, so which matching row is returned is not fixed when several
            // entries share a status.
            _SqlSelectErstenDatensatzFuerStatus = "SELECT * FROM dbo.edli WHERE edli_status = @Status LIMIT 1";
        }

        /// <summary>
        /// Returns a collection holding at most one entry; it is empty when no row has the given
        /// status.
        /// </summary>
        public ObservableCollection<Edli> HoleErstenDatensatzFuer(ServerParameter serverParameter, byte status)
        {
            var parameterArray = new[]
                                     {
                                         Abfragen.ErzeugeParameter("@Status", status)
                                     };
            return _FuehreSqlStatementAus(serverParameter, parameterArray, _SqlSelectErstenDatensatzFuerStatus);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.edli ";
            // The file name is the key: select, update and delete all match on it alone.
            _SqlSelectEinen = "SELECT * FROM dbo.edli WHERE edli_dateiname = @EdliDateiname";
            _SqlDelete = "DELETE FROM dbo.edli WHERE edli_dateiname = @EdliDateiname";
            // The file name is the key and is never changed by an update; renaming a file needs a
            // delete and a new insert.
            _SqlUpdate = " UPDATE dbo.edli"+                             "    SET edli_dateidatum = @EdliDateidatum,"+
                         "        edli_status = @EdliStatus,"+
                         "        edli_IstSabu = @EdliIstSabu"+
 " WHERE edli_dateiname = @EdliDateiname";
            _SqlInsert = "INSERT dbo.edli (edli_dateiname, edli_dateidatum, edli_status, edli_IstSabu) VALUES (@EdliDateiname, @EdliDateidatum, @EdliStatus, @EdliIstSabu)";
            // Has no WHERE clause of its own; without a filter appended it would remove every row.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.edli ";
        }

        /// <summary>
        /// Rejects null, empty or whitespace-only file names, since the key identifies the row for
        /// update and delete.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Edli element)
        {
            if (String.IsNullOrWhiteSpace(element.edli_dateiname))
                throw new ArgumentException();
        }

        public override Edli ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Edli();

            element.edli_dateiname = _ErmittleWert<string>(datensatz, "edli_dateiname");
            element.edli_dateidatum = _ErmittleWert<DateTime>(datensatz, "edli_dateidatum");
            element.edli_IstSabu = _ErmittleWert<bool>(datensatz, "edli_IstSabu");
            element.edli_status = _ErmittleWert<byte>(datensatz, "edli_status");
            // Marks the object as already stored, so saving it afterwards goes through the update
            // rather than the insert.
            element.Status = ElementStatus.Geaendert;
            return element;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Edli element)
        {
            // One parameter list serves both insert and update; the names must match both
            // statements.
            var parameterArray = new[]
                                     {
                                         Abfragen.ErzeugeParameter("@EdliDateiname", element.edli_dateiname),
                                         Abfragen.ErzeugeParameter("@EdliDateidatum", element.edli_dateidatum),
                                         Abfragen.ErzeugeParameter("@EdliStatus", element.edli_status),
                                         Abfragen.ErzeugeParameter("@EdliIstSabu", element.edli_IstSabu)
                                     };
            return parameterArray;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Edli element)
        {
            var parameterArray = new[]
                                     {
                                         Abfragen.ErzeugeParameter("@EdliDateiname", element.edli_dateiname)
                                     };
            return parameterArray;
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Edli element)
        {
            AktuelleFehlermeldungen = new EdliPruefung().Pruefe(element);
        }

        #endregion
    }
}
