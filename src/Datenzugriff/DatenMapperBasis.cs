/*
 * Base of all mappers. The constructor first creates the executor and then runs the two hooks, so
 * the SQL fields are set before any read or save. Reads run a statement through a reader and turn
 * each row into an object with ErzeugeDatenObjektAus and then _AktualisiereDatenobjektAus.
 * Filtered reads first turn the criteria into a FilterWandler, whose WHERE text is added to the
 * statement and whose dictionary becomes the bind parameters. Saves branch on the element's
 * Status, and the errors set by the validation hook can block the write.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Basis aller Daten-Mapper. Die abgeleiteten Klassen legen in den beiden Hooks die SQL-Statements
    /// fest (erst die generierten, dann die zusätzlichen, die jene ersetzen dürfen) und bilden
    /// Datensätze und Parameter ab; die Basis führt Lesen und Speichern aus.
    /// </summary>
    public abstract class DatenMapper<T> : IDatenMapper<T> where T : class, IAbbildung
    {
        #region member

        /// <summary>
        /// Set by the hooks; the base itself reads only _SqlSelectAlle, _SqlInsert, _SqlUpdate and
        /// _SqlDelete.
        /// </summary>
        protected string _SqlSelectAlle;
        protected string _SqlSelectEinen;
        protected string _SqlSelectKurzliste;
        protected string _SqlInsert;
        protected string _SqlUpdate;
        protected string _SqlDelete;
        protected string _SqlDeleteFuerFilter;

        /// <summary>
        /// Replaced by every filtered read and reset by _Initialisiere; when it is null, no filter
        /// is added to a statement.
        /// </summary>
        protected FilterWandler _FilterWandler;
        /// <summary>
        /// Assigned only by _PruefeServerParameter.
        /// </summary>
        protected ServerParameter _ServerParameter;

        #endregion

        #region Konstruktoren

        protected DatenMapper()
            : this(DatenzugriffFabrik.Erzeuge<IDbZugriff>())
        {
        }

        /// <summary>
        /// The hooks are called from the base constructor, so they run before the body of a derived
        /// constructor and must not depend on state that this body sets.
        /// </summary>
        protected DatenMapper(IDbZugriff dbZugriff)
        {
            Abfragen = new AbfragenAusfuehrer(dbZugriff);
            _DefiniereGenerierteSqlStatements();
            _DefiniereZusaetzlicheSqlStatements();
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Every statement of this mapper runs through this executor, so replacing it moves all
        /// later reads and writes as well.
        /// </summary>
        public IAbfragenAusfuehrer Abfragen { get; set; }

        public FehlerObjekt AktuelleFehlermeldungen { get; set; }

        #endregion

        #region Öffentliche Methoden

        public void SetAbfrage(IAbfragenAusfuehrer abfragenAusfuehrer)
        {
            Abfragen = abfragenAusfuehrer;
        }

        public virtual ObservableCollection<T> HoleAlle(ServerParameter serverParameter)
        {
            return _FuehreSqlStatementAus(serverParameter, _SqlSelectAlle);
        }

        public virtual ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectAlle);
        }

        /// <summary>
        /// The errors are cleared first, so afterwards AktuelleFehlermeldungen holds only the
        /// result for this element.
        /// </summary>
        public virtual void Speichere(ServerParameter serverParameter, T element)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
            _Speichere(serverParameter, element);
        }

        /// <summary>
        /// Speichert jedes Element nach seinem Status. Ruft nicht <see cref="Speichere"/> auf, damit
        /// Vorarbeiten einer Ableitung nicht zweimal laufen; die Fehler aller Elemente werden gesammelt.
        /// </summary>
        public virtual void SpeichereListe(ServerParameter serverParameter, IList<T> elemente)
        {
            var fehler = new FehlerObjekt();
            // A null list saves nothing and leaves an empty error list.
            if (elemente != null)
            {
                foreach (T element in elemente)
                {
                    _Speichere(serverParameter, element);
                    // The errors are collected after each element because saving the next element
                    // can replace AktuelleFehlermeldungen. An element with errors is skipped and
                    // the loop goes on. An exception stops the loop, and elements already written
                    // stay written unless the executor runs in a transaction that is rolled back.
                    fehler.AddRange(AktuelleFehlermeldungen);
                }
            }
            AktuelleFehlermeldungen = fehler;
        }

        public void Loesche(ServerParameter serverParameter, T element)
        {
            // The key check runs before the delete and throws instead of recording an error;
            // AktuelleFehlermeldungen is not changed.
            _PruefeSchluesselFelder(element);
            Abfragen.FuehreStatementAus(serverParameter, _SqlDelete, _ErstelleParameterListeFuerLoeschung(element));
        }

        public virtual T ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Any mapper that reads must override this, because every row of a read passes through
            // it.
            throw new NotSupportedException(GetType().Name + " bildet keine Datensätze ab.");
        }

        #endregion

        #region Hooks der Ableitungen

        protected abstract void _DefiniereGenerierteSqlStatements();

        protected virtual void _DefiniereZusaetzlicheSqlStatements()
        {
        }

        /// <summary>Wirft eine ArgumentException, wenn die Schlüssel für Ändern oder Löschen fehlen.</summary>
        protected abstract void _PruefeSchluesselFelder(T element);

        protected abstract IDataParameter[] _ErstelleParameterListeFuerSpeicherung(T element);

        protected abstract IDataParameter[] _ErstelleParameterListeFuerLoeschung(T element);

        /// <summary>Prüft das Element vor dem Schreiben; Fehler verhindern das Schreiben.</summary>
        protected virtual void _SetzeAktuelleFehlermeldungenFuer(T element)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
        }

        /// <summary>Läuft für jeden gelesenen Datensatz nach <see cref="ErzeugeDatenObjektAus"/>.</summary>
        protected virtual T _AktualisiereDatenobjektAus(IDataRecord datensatz, T element)
        {
            return element;
        }

        protected virtual string _ErgaenzeStatementUmFilter(string sqlStatement)
        {
            if (_FilterWandler == null || string.IsNullOrEmpty(_FilterWandler.WhereStatement))
            {
                return sqlStatement;
            }
            // A closing LIMIT clause stays last, behind the condition.
            int limit = sqlStatement.LastIndexOf(" LIMIT ", StringComparison.OrdinalIgnoreCase);
            string ende = limit < 0 ? string.Empty : sqlStatement.Substring(limit);
            string statement = sqlStatement.Substring(0, sqlStatement.Length - ende.Length);
            bool hatWhere = statement.IndexOf("WHERE", StringComparison.OrdinalIgnoreCase) >= 0;
            // Example: "SELECT * FROM t WHERE a = 1 LIMIT 10" with condition C is split into "
            // LIMIT 10" and the rest, and becomes "SELECT * FROM t WHERE a = 1 AND C LIMIT 10".
            // Without a WHERE the result is "... WHERE C". Any occurrence of WHERE in the text, in
            // any case, leads to AND.
            return statement + (hatWhere ? " AND " : " WHERE ") + _FilterWandler.WhereStatement + ende;
        }

        protected virtual Dictionary<string, object> _ErstelleParameterliste()
        {
            // Valid only after _WandleFilterkriterien has set _FilterWandler.
            return _FilterWandler.Parameterliste;
        }

        protected virtual void _WandleFilterkriterien(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            _PruefeFilterkriterien(filterkriterien);
            _FilterWandler = new FilterWandler();
            _FilterWandler.Wandle(filterkriterien.ToList());
            // Dictionary.Add throws if the converter has already produced a @Mandant entry.
            _FilterWandler.Parameterliste.Add("@Mandant", serverParameter.Mandant);
        }

        #endregion

        #region Hilfsmethoden der Ableitungen

        /// <summary>Der Wert der Spalte; für NULL und für eine fehlende Spalte der Vorgabewert.</summary>
        protected TW _ErmittleWert<TW>(IDataRecord datensatz, string spalte)
        {
            return Abfragen.ErmittleWert<TW>(datensatz, spalte);
        }

        /// <summary>Führt das Statement aus und bildet die Zeilen ab; nie null.</summary>
        protected ObservableCollection<T> _FuehreSqlStatementAus(ServerParameter serverParameter, IDataParameter[] parameter, string sqlStatement)
        {
            var liste = new ObservableCollection<T>();
            // Disposing the reader also closes a connection that belongs to its command.
            using (IDataReader leser = Abfragen.ErstelleReader(serverParameter, sqlStatement, parameter))
            {
                while (leser.Read())
                {
                    // An empty result gives an empty collection.
                    liste.Add(_AktualisiereDatenobjektAus(leser, ErzeugeDatenObjektAus(leser)));
                }
            }
            return liste;
        }

        /// <summary>Wie oben; gebunden wird nur @Mandant.</summary>
        protected ObservableCollection<T> _FuehreSqlStatementAus(ServerParameter serverParameter, string sqlStatement)
        {
            return _FuehreSqlStatementAus(serverParameter, new[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) }, sqlStatement);
        }

        protected IList<T> _HoleElementeFuer(ServerParameter serverParameter, string sqlStatement, IDataParameter[] parameter)
        {
            // The same as _FuehreSqlStatementAus, with the parameters before the statement.
            return _FuehreSqlStatementAus(serverParameter, parameter, sqlStatement);
        }

        protected ObservableCollection<T> _HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, string sqlStatement)
        {
            // The criteria must be converted first, so that the statement text and the bound
            // parameters come from the same FilterWandler.
            _WandleFilterkriterien(serverParameter, filterkriterien);
            string statement = _ErgaenzeStatementUmFilter(sqlStatement);
            IDataParameter[] parameter = _ErstelleParameterliste()
                .Select(p => Abfragen.ErzeugeParameter(p.Key, p.Value))
                .ToArray();
            return _FuehreSqlStatementAus(serverParameter, parameter, statement);
        }

        protected void _Initialisiere()
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
            _FilterWandler = null;
        }

        protected void _PruefeServerParameter(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            _ServerParameter = serverParameter;
        }

        protected void _PruefeFilterkriterien(IList<Filterkriterium> filterkriterien)
        {
            if (filterkriterien == null)
            {
                throw new ArgumentNullException("filterkriterien");
            }
        }

        protected void _ErweitereAktuelleFehlermeldungenUm(string fehlermeldung)
        {
            // Created on demand, so a message can be added even before any save has run.
            if (AktuelleFehlermeldungen == null)
            {
                AktuelleFehlermeldungen = new FehlerObjekt();
            }
            AktuelleFehlermeldungen.Add(new Fehler { Fehlermeldung = fehlermeldung });
        }

        #endregion

        #region private Methoden

        private void _Speichere(ServerParameter serverParameter, T element)
        {
            switch (element.Status)
            {
                case ElementStatus.Neu:
                    // New elements have no key check; only the validation hook decides whether the
                    // insert runs.
                    _SetzeAktuelleFehlermeldungenFuer(element);
                    // A null error object counts as having no errors.
                    if (AktuelleFehlermeldungen == null || !AktuelleFehlermeldungen.HatFehler())
                    {
                        Abfragen.FuehreStatementAus(serverParameter, _SqlInsert, _ErstelleParameterListeFuerSpeicherung(element));
                    }
                    break;
                case ElementStatus.Geaendert:
                    // The key check comes before validation, so missing keys throw instead of
                    // being reported.
                    _PruefeSchluesselFelder(element);
                    _SetzeAktuelleFehlermeldungenFuer(element);
                    if (AktuelleFehlermeldungen == null || !AktuelleFehlermeldungen.HatFehler())
                    {
                        Abfragen.FuehreStatementAus(serverParameter, _SqlUpdate, _ErstelleParameterListeFuerSpeicherung(element));
                    }
                    break;
                case ElementStatus.Geloescht:
                    // A delete runs without validation and leaves an empty error list.
                    AktuelleFehlermeldungen = new FehlerObjekt();
                    Loesche(serverParameter, element);
                    break;
                default:
                    // Any other status writes nothing.
                    AktuelleFehlermeldungen = new FehlerObjekt();
                    break;
            }
        }

        #endregion
    }
}
