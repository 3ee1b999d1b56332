/*
 * Reads and writes rows of the dbo.zast table and builds the article search statements that join
 * its search tables. A search call stores the customer values and picks a statement kind in
 * _ArtDesZastStatements from which fields the filters use. It then fills the text placeholders of
 * the factory template and prefixes each filter field with the alias "e." or "s.". The inherited
 * fetch later calls back into _WandleFilterkriterien, _ErgaenzeStatementUmFilter and
 * _ErstelleParameterliste, which read that same per-call state. Each call overwrites these fields,
 * so one instance serves one query at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace ElvoNex.Datenzugriff
{
    public class ZastMapper : DatenMapper<Zast>, IZastMapper, IDatenMapper<Zast>
    {
        /// <summary>
        /// Supplies the SQL templates for each statement kind and the text fragments used to fill
        /// their placeholders. It is created once in the constructor and never replaced.
        /// </summary>
        private readonly IZastMapperStatementFabrik _ZastMapperStatementFabrik;
        /// <summary>
        /// Statement kind chosen by the current call. Alias prefixes, the choice of filter wandlers
        /// and the fill-in of the On placeholders all depend on it, so it must be set before any of
        /// them run.
        /// </summary>
        private ArtDesZastStatements _ArtDesZastStatements;
        /// <summary>
        /// Second filter wandler, built only from criteria whose field carries the "s." alias when
        /// the statement joins both search tables; null in every other case.
        /// </summary>
        private FilterWandler _FilterWandler2;
        /// <summary>
        /// Number of "e."-aliased criteria counted while the first wandler is built. The second
        /// wandler starts its parameter numbering there, so the two parameter sets do not reuse
        /// names.
        /// </summary>
        private int _ParameterOffsetFilterWandler2;
        private string _KundenGln;
        private int _KundenNr;
        /// <summary>
        /// Select that returns only the catalog and article key columns, used for the
        /// changed-article query.
        /// </summary>
        private string _SqlSelectAktualisierteArtikel;

        public IWesaInSpeicherKopierer WesaInSpeicher { get; set; }

        public ZastMapper()
        {
            // Each mapper gets its own factory instance, so template lookups never depend on
            // outside setup.
            _ZastMapperStatementFabrik = new ZastMapperStatementFabrik();
        }

        /// <summary>
        /// Adds the short list and changed-article selects to the statements the base class
        /// defines.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT * " +
                                  "FROM dbo.zast ";

            _SqlSelectAktualisierteArtikel = "SELECT zast_key_wkat, zast_key_waka " +
                                             "FROM dbo.zast ";
        }

        //Auf Wunsch die MemTabs nicht mehr nehmen.
        //Nur fürs Suche ok! Nicht für ändern und löschen!!!!!
        public IList<Zast> HoleDatenFuerAuswahlArtikel(ServerParameter serverParameter
                                                             , IList<Filterkriterium> filterkriterien
                                                             , string orderByStatement
                                                             , string maxErgebnismenge
                                                             , string kundengln
                                                             , bool wkliErgaenzung
                                                             , int kundNr)
        {
            // Passes false for nurMemTab, so the full statement variants (NurZastMemSuch,
            // MemEanUndMemSuch, NurZastMemEan) are chosen instead of the short ones.
            return _HoleDatenFuerAuswahlArtikelNurMemTab(serverParameter, filterkriterien, orderByStatement, maxErgebnismenge, kundengln, false, wkliErgaenzung, kundNr);
        }

        /// <summary>
        /// Same search as HoleDatenFuerAuswahlArtikel, but it passes true for nurMemTab, so only
        /// the short statement variants are chosen.
        /// </summary>
        public IList<Zast> HoleDatenFuerAuswahlArtikelNurMemTab(ServerParameter serverParameter
                                                                      , IList<Filterkriterium> filterkriterien
                                                                      , string orderByStatement
                                                                      , string maxErgebnismenge
                                                                      , string kundengln
                                                                      , bool wkliErgaenzung
                                                                      , int kundNr)
        {
            return _HoleDatenFuerAuswahlArtikelNurMemTab(serverParameter, filterkriterien, orderByStatement, maxErgebnismenge, kundengln, true, wkliErgaenzung, kundNr);
        }

        /// <summary>
        /// Returns the catalog and article keys of all rows whose zast_editdat is on or after the
        /// given date. An empty array comes back when the fetch yields null.
        /// </summary>
        public KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(ServerParameter serverParameter
                                                                             , string abdatum)
        {
            // NurZast makes _WandleFilterkriterien hand the plain, unaliased criteria to the base
            // class, because this select reads dbo.zast directly without joins.
            _ArtDesZastStatements = ArtDesZastStatements.NurZast;

            // Null or empty input means today at midnight. Any other text is parsed with the
            // current culture, and text that cannot be parsed raises an exception here.
            var datum = string.IsNullOrEmpty(abdatum) ? DateTime.Today : System.Convert.ToDateTime(abdatum);
            var filterKriterien = Filterkriterium.FilterkriterienFuer(Filtertyp.Datum, Operator.GroesserGleich, "zast_editdat", datum);

            // Only the two key columns are selected, and only those two values are copied into the
            // result below.
            var result = _HoleAlleFuerFilter(serverParameter, filterKriterien, _SqlSelectAktualisierteArtikel);
            if (result == null)
                return new KatalogArtikelSchluessel[0];
            return result.Select(zast => new KatalogArtikelSchluessel { ArtikelKey = zast.zast_key_waka, KatalogKey = zast.zast_key_wkat }).ToArray();
        }

        /// <summary>
        /// Looks up image names through the EAN table with the BildnameUeberEan statement. That
        /// kind gets the same mixed aliasing and the same two filter wandlers as the combined
        /// search.
        /// </summary>
        public IList<Zast> HoleWebServiceBildNamen(ServerParameter serverParameter
                                                         , IList<Filterkriterium> filterkriterien)
        {
            _ArtDesZastStatements = ArtDesZastStatements.BildnameUeberEan;
            // The kind must be set before the aliases are added, because
            // _FuegeAliasDemFeldnamenHinzu chooses the prefix from it.
            var sql = _ZastMapperStatementFabrik.ErmittleStatement(_ArtDesZastStatements);

            _FuegeAliasDemFeldnamenHinzu(filterkriterien);

            return _HoleAlleFuerFilter(serverParameter, filterkriterien, sql);
        }

        /// <summary>
        /// Shared body of both search entry points. The order matters: customer values and
        /// statement kind are stored first, then the template placeholders are filled, then the
        /// aliases are added, and only then is the fetch run, which reads all of these back.
        /// </summary>
        private IList<Zast> _HoleDatenFuerAuswahlArtikelNurMemTab(ServerParameter serverParameter
                                                                        , IList<Filterkriterium> filterkriterien
                                                                        , string orderByStatement
                                                                        , string maxErgebnismenge
                                                                        , string kundengln
                                                                        , bool nurMemTab
                                                                        , bool wkliErgaenzung
                                                                        , int kundNr)
        {
            _KundenGln = kundengln;
            _KundenNr = kundNr;

            // Sets _ArtDesZastStatements from the filter fields; everything after this line
            // depends on that choice.
            _BestimmeArtDesStatements(filterkriterien, nurMemTab);

            //Art des Statements Aussuchen.
            var sql = _WaehleAuswahlStatementAus();

            // Runs an extra query on every search to find out whether the manual-article union
            // must be spliced into the statement.
            sql = _StatementManuArtErgaenzungSetzen(sql, _HatManuelleArtikel(serverParameter));

            // The order-by text is inserted exactly as given; a null value removes the placeholder
            // the same way an empty string does.
            sql = sql.Replace("<<PlatzhalterOrderBy>>", orderByStatement);

            // Fills the two Wkli placeholders with the factory fragments when wkliErgaenzung is
            // true, and removes them otherwise.
            sql = _StatementWkliErgaenzungSetzen(wkliErgaenzung, sql);

            //PlatzhalterTop
            sql = _FuegeTopStatementEin(maxErgebnismenge, sql);

            // Adds the alias in place on the caller's filter objects, so the same list comes back
            // aliased. _HatDasFeldSchonEinenAlias keeps a second pass from adding a prefix twice.
            _FuegeAliasDemFeldnamenHinzu(filterkriterien);

            return _HoleAlleFuerFilter(serverParameter, filterkriterien, sql);
        }

        /// <summary>
        /// Returns true when at least one row in zast_mem_such has zast_manueller_artikel = 1; an
        /// empty or null result gives false.
        /// </summary>
        public bool _HatManuelleArtikel(ServerParameter serverParameter)
        {
            var ergebnis = _FuehreSqlStatementAus(serverParameter, "SELECT 1 FROM dbo.zast_mem_such WHERE zast_mem_such.zast_manueller_artikel = 1 LIMIT 1;");
            return ergebnis != null && ergebnis.Any();
        }

        /// <summary>
        /// Both Wkli placeholders are switched together by one flag, so the join fragment and its
        /// filter fragment are always added or left out as a pair.
        /// </summary>
        private string _StatementWkliErgaenzungSetzen(bool wkliErgaenzung,
            string statement)
        {
            statement = statement.Replace("<<PlatzhalterWkli>>", wkliErgaenzung ? _ZastMapperStatementFabrik.SqlWkliErgaenzung : string.Empty);
            statement = statement.Replace("<<PlatzhalterWkliFilter>>", wkliErgaenzung ? _ZastMapperStatementFabrik.SqlWkliFilterErgaenzung : string.Empty);
            return statement;
        }

        /// <summary>
        /// When manual articles are active, it adds the union fragment and a WHERE that excludes
        /// manual articles from the main part. Otherwise it removes the union and uses "WHERE 0 =
        /// 0", which matches every row, so the statement has a WHERE clause in either case.
        /// </summary>
        private string _StatementManuArtErgaenzungSetzen(string statement,
            bool istManuArtAktiv = false)
        {
            statement = statement.Replace("<<PlatzhalterManuelleArtikelUnion>>", istManuArtAktiv ? _ZastMapperStatementFabrik.SqlManuArtUnionErgaenzung : string.Empty);
            statement = statement.Replace("<<PlatzhalterWhereKeineManuelleArtikelFilter>>", istManuArtAktiv ? _ZastMapperStatementFabrik.SqlFuerAuswahlArtikelUeberMemSuchWhereKeineManuelleArtikel : " WHERE 0 = 0");
            return statement;
        }

        /// <summary>
        /// Chooses among three pairs of statement kinds, with nurMemTab picking the short or the
        /// full member of each pair. Example: filters on zast_ean and on a field not in the MemEan
        /// list give MemEanUndMemSuch, or UeberMemEanUdnMemSuchKurz when nurMemTab is true.
        /// </summary>
        private void _BestimmeArtDesStatements(IList<Filterkriterium> filterkriterien, bool nurMemTab)
        {
            // No zast_ean filter at any depth means only the search table is needed.
            if (_WirdDasEanFeldNichtAlsFilterBenutzt(filterkriterien))
            {
                _ArtDesZastStatements = nurMemTab ? ArtDesZastStatements.UberMemSuchKurz : ArtDesZastStatements.NurZastMemSuch;
                return;
            }

            // A zast_ean filter plus at least one field outside the MemEan list needs both tables.
            // If every field is in that list, the EAN table alone is used below.
            if (_SindDieSuchfelderAusMemSuchUndMemEan(filterkriterien))
            {
                _ArtDesZastStatements = nurMemTab ? ArtDesZastStatements.UeberMemEanUdnMemSuchKurz : ArtDesZastStatements.MemEanUndMemSuch;
                return;
            }

            _ArtDesZastStatements = nurMemTab ? ArtDesZastStatements.UeberMemEanKurz : ArtDesZastStatements.NurZastMemEan;
        }

        private string _WaehleAuswahlStatementAus()
        {
            return _ZastMapperStatementFabrik.ErmittleStatement(_ArtDesZastStatements);
        }

        /// <summary>
        /// Null or empty means no limit, and only the placeholder is removed. Example: "50" removes
        /// the placeholder and appends " LIMIT 50" to the end of the statement. Input such as "-1"
        /// or "abc" raises an ArgumentException.
        /// </summary>
        private static string _FuegeTopStatementEin(string maxErgebnismenge, string statement)
        {
            if (string.IsNullOrEmpty(maxErgebnismenge))
            {
                return statement.Replace("<<PlatzhalterTop>>", string.Empty);
            }
            else
            {
                int anzahl;
                // Parsed with the invariant culture, so the result does not depend on the server
                // locale. Zero passes this check and yields " LIMIT 0".
                if (!int.TryParse(maxErgebnismenge, NumberStyles.Integer, CultureInfo.InvariantCulture, out anzahl) || anzahl < 0)
                {
                    throw new ArgumentException("Ungültige maximale Ergebnismenge.", "maxErgebnismenge");
                }

                return statement.Replace("<<PlatzhalterTop>>", string.Empty) + " LIMIT " + anzahl.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Walks the filter tree depth first and returns true as soon as one leaf field is not in
        /// the MemEan list. A nested group only ends the search when it returns true; otherwise the
        /// walk goes on with the next sibling. An empty list gives false.
        /// </summary>
        private bool _SindDieSuchfelderAusMemSuchUndMemEan(IEnumerable<Filterkriterium> filterkriterien)
        {
            foreach (var filter in filterkriterien)
            {
                if (filter.FilterListe != null && filter.FilterListe.Count > 0)
                {
                    if (_SindDieSuchfelderAusMemSuchUndMemEan(filter.FilterListe))
                    {
                        return true;
                    }
                    else
                    {
                        // Group nodes are not checked for a field of their own; only their leaves
                        // count.
                        continue;
                    }
                }

                if (ZastMemFelder.IstDasFeldInDerMemEanListe(filter.Tabellenfeld) == false)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the alias prefix into each leaf's Tabellenfeld, recursing into groups first. The
        /// NurZast kind matches no case, so plain dbo.zast queries keep their field names
        /// unchanged.
        /// </summary>
        private void _FuegeAliasDemFeldnamenHinzu(IEnumerable<Filterkriterium> filterkriterien)
        {
            foreach (var filter in filterkriterien)
            {
                if (filter.FilterListe != null && filter.FilterListe.Count > 0)
                {
                    _FuegeAliasDemFeldnamenHinzu(filter.FilterListe);
                }

                // Group nodes normally have a blank Tabellenfeld and are skipped here, because
                // blank counts as already aliased.
                if (_HatDasFeldSchonEinenAlias(filter))
                {
                    continue;
                }

                // These prefixes are what _ErstelleListeVonFilterkriterienMitAlias later matches
                // on, so the cases here and in _WandleFilterkriterien must stay in step.
                switch (_ArtDesZastStatements)
                {
                    case ArtDesZastStatements.NurZastMemEan:
                    case ArtDesZastStatements.UeberMemEanKurz:
                        filter.Tabellenfeld = _FuegeAliasDemFeldnamenHinzuFuerZastMemEan(filter.Tabellenfeld);
                        continue;
                    case ArtDesZastStatements.NurZastMemSuch:
                    case ArtDesZastStatements.UberMemSuchKurz:
                        filter.Tabellenfeld = "s." + filter.Tabellenfeld;
                        continue;
                    // For mixed kinds each field goes to the table that holds it. Example:
                    // zast_ean, if it is in the MemEan list, becomes "e.zast_ean", and a field
                    // missing from the list becomes "s." plus its name.
                    case ArtDesZastStatements.MemEanUndMemSuch:
                    case ArtDesZastStatements.UeberMemEanUdnMemSuchKurz:
                    case ArtDesZastStatements.BildnameUeberEan:
                        {
                            if (ZastMemFelder.IstDasFeldInDerMemEanListe(filter.Tabellenfeld))
                            {
                                filter.Tabellenfeld = _FuegeAliasDemFeldnamenHinzuFuerZastMemEan(filter.Tabellenfeld);
                            }
                            else
                            {
                                filter.Tabellenfeld = "s." + filter.Tabellenfeld;
                            }

                            continue;
                        }
                }
            }
        }

        private string _FuegeAliasDemFeldnamenHinzuFuerZastMemEan(string feldname)
        {
            return "e." + feldname;
        }

        /// <summary>
        /// Blank field names are treated as already aliased so they are never prefixed. Any field
        /// that contains "s.", "e." or "k." anywhere is left as it is.
        /// </summary>
        private static bool _HatDasFeldSchonEinenAlias(Filterkriterium filter)
        {
            if (string.IsNullOrWhiteSpace(filter.Tabellenfeld))
            {
                return true;
            }

            return filter.Tabellenfeld.Contains("s.") || filter.Tabellenfeld.Contains("e.") || filter.Tabellenfeld.Contains("k.");
        }

        /// <summary>
        /// Returns false as soon as any leaf, at any depth, is zast_ean, compared
        /// case-insensitively in the current culture. An empty list, or one without that field,
        /// gives true.
        /// </summary>
        private static bool _WirdDasEanFeldNichtAlsFilterBenutzt(IEnumerable<Filterkriterium> filterkriterien)
        {
            foreach (var filter in filterkriterien)
            {
                if (filter.FilterListe != null && filter.FilterListe.Count > 0)
                {
                    if (_WirdDasEanFeldNichtAlsFilterBenutzt(filter.FilterListe))
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }

                if (string.Equals(filter.Tabellenfeld, "zast_ean", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Templates that contain On placeholders get the where text of the wandlers spliced into
        /// their join conditions, each text preceded by " AND ". A null wandler removes its
        /// placeholder. Templates without these placeholders fall back to the base behaviour.
        /// </summary>
        protected override string _ErgaenzeStatementUmFilter(string sqlStatement)
        {
            if (sqlStatement.Contains("<<PlatzhalterOn>>") || sqlStatement.Contains("<<PlatzhalterOn2>>"))
            {
                sqlStatement = sqlStatement.Replace("<<PlatzhalterOn>>", _FilterWandler == null ? string.Empty : " AND " + _FilterWandler.WhereStatement);

                if (_FilterWandler2 != null)
                {
                    sqlStatement = sqlStatement.Replace("<<PlatzhalterOn2>>", " AND " + _FilterWandler2.WhereStatement);
                }
                else
                {
                    sqlStatement = sqlStatement.Replace("<<PlatzhalterOn2>>", string.Empty);
                }

                return sqlStatement;
            }

            return base._ErgaenzeStatementUmFilter(sqlStatement);
        }

        /// <summary>
        /// Starts from the first wandler's parameters, or from an empty dictionary, and adds the
        /// customer GLN and number. Dictionary.Add throws on a duplicate key, so these names must
        /// not also come from a filter.
        /// </summary>
        protected override Dictionary<string, object> _ErstelleParameterliste()
        {
            var parameterliste = _FilterWandler == null ? new Dictionary<string, object>() : _FilterWandler.Parameterliste;
            parameterliste.Add("@kundgln", _KundenGln);
            parameterliste.Add("@KundNr", _KundenNr);

            // Only the "@FP" filter parameters of the second wandler are copied. Its other
            // entries, such as "@Mandant", are skipped so Add does not fail on a key the first
            // list may already hold.
            if (_FilterWandler2 != null)
            {
                foreach (var keyValuePair in _FilterWandler2.Parameterliste)
                {
                    if (keyValuePair.Key.Contains("@FP"))
                    {
                        parameterliste.Add(keyValuePair.Key, keyValuePair.Value);
                    }
                }
            }

            return parameterliste;
        }

        /// <summary>
        /// Resets both wandlers and the offset on every call, so no parameters carry over from an
        /// earlier query on this instance.
        /// </summary>
        protected override void _WandleFilterkriterien(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            _PruefeFilterkriterien(filterkriterien);
            _FilterWandler = null;
            _FilterWandler2 = null;
            _ParameterOffsetFilterWandler2 = 0;

            switch (_ArtDesZastStatements)
            {
                case ArtDesZastStatements.MemEanUndMemSuch:
                case ArtDesZastStatements.UeberMemEanUdnMemSuchKurz:
                case ArtDesZastStatements.BildnameUeberEan:
                    // The "e" wandler must be built before the "s" wandler: building it counts the
                    // "e."-aliased criteria into _ParameterOffsetFilterWandler2, and the "s"
                    // wandler numbers its parameters from that count.
                    _FilterWandler = _ErstelleNeuenFilterWandlerFuerAlias(serverParameter, filterkriterien, "e", false);
                    _FilterWandler2 = _ErstelleNeuenFilterWandlerFuerAlias(serverParameter, filterkriterien, "s", true);
                    break;
                case ArtDesZastStatements.NurZastMemEan:
                case ArtDesZastStatements.UeberMemEanKurz:
                    _FilterWandler = _ErstelleNeuenFilterWandlerFuerAlias(serverParameter, filterkriterien, "e", false);
                    break;
                case ArtDesZastStatements.NurZastMemSuch:
                case ArtDesZastStatements.UberMemSuchKurz:
                    _FilterWandler = _ErstelleNeuenFilterWandlerFuerAlias(serverParameter, filterkriterien, "s", false);
                    break;
                case ArtDesZastStatements.NurZast:
                    base._WandleFilterkriterien(serverParameter, filterkriterien);
                    break;
                // Any kind not listed here, including one added later to the enum, raises
                // NotImplementedException before any SQL runs.
                default:
                    throw new System.NotImplementedException("Diese Art des Zaststatements ist noch nicht Implementiert");
            }
        }

        /// <summary>
        /// Returns null when no criterion carries the alias; the On placeholder is then simply
        /// removed. Note the inverted flag: the list builder counts the offset only for the first
        /// wandler (setzeoffsetwert false), and the second wandler is the one that consumes that
        /// offset.
        /// </summary>
        private FilterWandler _ErstelleNeuenFilterWandlerFuerAlias(ServerParameter serverParameter
                                                             , IEnumerable<Filterkriterium> filterkriterien
                                                             , string alias
                                                             , bool setzeoffsetwert)
        {
            var kriterienlisteMitFilter = _ErstelleListeVonFilterkriterienMitAlias(filterkriterien, alias, !setzeoffsetwert);

            if (kriterienlisteMitFilter.Count == 0)
            {
                return null;
            }
            else
            {
                var mandantenFilter = new FilterWandler();

                if (setzeoffsetwert)
                {
                    mandantenFilter.Wandle(kriterienlisteMitFilter, _ParameterOffsetFilterWandler2);
                }
                else
                {
                    mandantenFilter.Wandle(kriterienlisteMitFilter);
                }

                // Each non-null wandler also carries the tenant as @Mandant, which the templates
                // can reference in their join conditions.
                mandantenFilter.Parameterliste.Add("@Mandant", serverParameter.Mandant);
                return mandantenFilter;
            }
        }

        /// <summary>
        /// Builds a filtered copy of the criteria tree that keeps only leaves whose field contains
        /// the alias plus a dot, compared in upper case. Groups are rebuilt as new group nodes with
        /// only their matching children, and groups left empty are dropped. Example: [e.zast_ean,
        /// s.zast_modell] with alias "s" gives [s.zast_modell].
        /// </summary>
        private List<Filterkriterium> _ErstelleListeVonFilterkriterienMitAlias(IEnumerable<Filterkriterium> filterkriterien
                                                                         , string alias
                                                                         , bool setzeoffsetwert)
        {
            var aliasIstInFeldname = alias + ".";
            aliasIstInFeldname = aliasIstInFeldname.ToUpper();
            var kriterienliste = new List<Filterkriterium>();

            foreach (var filter in filterkriterien)
            {
                if (filter.FilterListe != null && filter.FilterListe.Count > 0)
                {
                    var kriterienWhereMitFilterListe = _ErstelleListeVonFilterkriterienMitAlias(filter.FilterListe, alias, setzeoffsetwert);
                    if (kriterienWhereMitFilterListe != null && kriterienWhereMitFilterListe.Count != 0)
                    {
                        kriterienliste.Add(new Filterkriterium { FilterListe = kriterienWhereMitFilterListe });
                    }
                    continue;
                }

                if (filter.Tabellenfeld.ToUpper().Contains(aliasIstInFeldname))
                {
                    // Matching leaves are the same objects the caller passed in, not copies.
                    kriterienliste.Add(filter);

                    // Only leaves increase the offset, not group nodes, so the count equals the
                    // number of leaf criteria taken over into the list.
                    if (setzeoffsetwert)
                    {
                        _ParameterOffsetFilterWandler2++;
                    }
                }
            }

            return kriterienliste;
        }

        /// <summary>
        /// Defines the standard statements of the base class. The update matches on four key
        /// columns, while select-one and delete match on three and ignore zast_key_wart.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * " +
                             "FROM dbo.zast ";

            _SqlSelectEinen = "SELECT * " +
                              "FROM dbo.zast " +
                              "WHERE zast_key_wkat = @ZastKeyWkat " +
                              "  AND zast_key_waka = @ZastKeyWaka " +
                              "  AND zast_key_zast = @ZastKeyZast";

            _SqlDelete = "DELETE FROM dbo.zast " +
                         "WHERE zast_key_wkat = @ZastKeyWkat " +
                         "  AND zast_key_waka = @ZastKeyWaka " +
                         "  AND zast_key_zast = @ZastKeyZast";

            // The update leaves zast_manueller_artikel unchanged, so that flag is only ever
            // written by the insert.
            _SqlUpdate = " UPDATE dbo.zast   " +
                         "SET zast_bild_name = @ZastBildName,       " +
                         "    zast_modell = @ZastModell,       " +
                         "    zast_lief_bestellnr = @ZastLiefBestellnr,       " +
                         "    zast_lief_bestellnr_bereinigt = @ZastLiefBestellnrBereinigt,       " +
                         "    zast_lief_ausfuehrung = @ZastLiefAusfuehrung,       " +
                         "    zast_herst_bestellnr = @ZastHerstBestellnr,       " +
                         "    zast_herst_bestellnr_bereinigt = @ZastHerstBestellnrBereinigt,       " +
                         "    zast_herst_ausfuehrung = @ZastHerstAusfuehrung,       " +
                         "    zast_lief_gln = @ZastLiefGln,       " +
                         "    zast_lief_kurzbez = @ZastLiefKurzbez,       " +
                         "    zast_herst_gln = @ZastHerstGln,       " +
                         "    zast_herst_kurzbez = @ZastHerstKurzbez,       " +
                         "    zast_eigenschaften = @ZastEigenschaften,       " +
                         "    zast_katalognr = @ZastKatalognr,       " +
                         "    zast_katalogbez = @ZastKatalogbez,       " +
                         "    zast_katalogsaison = @ZastKatalogsaison,       " +
                         "    zast_eas = @ZastEas,       " +
                         "    zast_fedas = @ZastFedas,       " +
                         "    zast_bestellbar_von = @ZastBestellbarVon,       " +
                         "    zast_bestellbar_bis = @ZastBestellbarBis,       " +
                         "    zast_lieferbar_von = @ZastLieferbarVon,       " +
                         "    zast_lieferbar_bis = @ZastLieferbarBis,       " +
                         "    zast_lieferterminperiode = @ZastLieferterminperiode,       " +
                         "    zast_ek_brutto = @ZastEkBrutto,       " +
                         "    zast_vk_soll = @ZastVkSoll,       " +
                         "    zast_preisspruenge = @ZastPreisspruenge,       " +
                         "    zast_mbm = @ZastMbm,       " +
                         "    zast_vpe = @ZastVpe,       " +
                         "    zast_sortiment = @ZastSortiment,       " +
                         "    zast_ean = @ZastEan,       " +
                         "    zast_ek_set_nr = @ZastEkSetNr,       " +
                         "    zast_land = @ZastLand,       " +
                         "    zast_wkat_editdat = @ZastWkatEditdat,       " +
                         "    zast_verfuegbar_bis = @ZastVerfuegbarBis,       " +
                         "    zast_editdat = @ZastEditdat,       " +
                         "    zast_IstSabu = @ZastIstSabu,       " +
                         "    zast_Marke = @ZastMarke,       " +
                         "    zast_selviro_artnr = @ZastSelviroArtnr " +
                         "WHERE zast_key_wkat = @ZastKeyWkat" +
                         "  AND zast_key_waka = @ZastKeyWaka" +
                         "  AND zast_key_zast = @ZastKeyZast" +
                         "  AND zast_key_wart = @ZastKeyWart";

            // The column order here and the @-names in VALUES must match
            // _ErstelleParameterListeFuerSpeicherung by name, not by position.
            _SqlInsert = "INSERT dbo.zast (zast_key_wkat, zast_key_waka, zast_key_wart, zast_key_zast, zast_bild_name,  " +
                         "  zast_modell, zast_lief_bestellnr, zast_lief_bestellnr_bereinigt, zast_lief_ausfuehrung,  " +
                         "  zast_herst_bestellnr, zast_herst_bestellnr_bereinigt, zast_herst_ausfuehrung, zast_lief_gln,  " +
                         "  zast_lief_kurzbez, zast_herst_gln, zast_herst_kurzbez, zast_eigenschaften,  " +
                         "  zast_katalognr, zast_katalogbez, zast_katalogsaison, zast_eas,  " +
                         "  zast_fedas, zast_bestellbar_von, zast_bestellbar_bis, zast_lieferbar_von,  " +
                         "  zast_lieferbar_bis, zast_lieferterminperiode, zast_ek_brutto, zast_vk_soll,  " +
                         "  zast_preisspruenge, zast_mbm, zast_vpe, zast_sortiment,  " +
                         "  zast_ean, zast_ek_set_nr, zast_land, zast_wkat_editdat,  " +
                         "  zast_verfuegbar_bis, zast_manueller_artikel, zast_editdat, zast_IstSabu,  " +
                         "zast_Marke, zast_selviro_artnr) " +
                         "  VALUES" +
                         " (@ZastKeyWkat, @ZastKeyWaka, @ZastKeyWart, @ZastKeyZast, @ZastBildName,  " +
                         "  @ZastModell, @ZastLiefBestellnr, @ZastLiefBestellnrBereinigt, @ZastLiefAusfuehrung,  " +
                         "  @ZastHerstBestellnr, @ZastHerstBestellnrBereinigt, @ZastHerstAusfuehrung, @ZastLiefGln,  " +
                         "  @ZastLiefKurzbez, @ZastHerstGln, @ZastHerstKurzbez, @ZastEigenschaften,  " +
                         "  @ZastKatalognr, @ZastKatalogbez, @ZastKatalogsaison, @ZastEas,  " +
                         "  @ZastFedas, @ZastBestellbarVon, @ZastBestellbarBis, @ZastLieferbarVon,  " +
                         "  @ZastLieferbarBis, @ZastLieferterminperiode, @ZastEkBrutto, @ZastVkSoll,  " +
                         "  @ZastPreisspruenge, @ZastMbm, @ZastVpe, @ZastSortiment,  " +
                         "  @ZastEan, @ZastEkSetNr, @ZastLand, @ZastWkatEditdat, " +
                         "  @ZastVerfuegbarBis, @ZastManuellerArtikel, @ZastEditdat, @ZastIstSabu, " +
                         "@ZastMarke, @ZastSelviroArtnr)";

            // Delete without a WHERE clause; the base class adds the filter conditions for
            // delete-by-filter.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.zast ";
        }

        /// <summary>
        /// Performs no key check, so any key values, zero included, are accepted for save and
        /// delete.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Zast element)
        {
        }

        /// <summary>
        /// Maps one record to a Zast object. The four _DATE columns come from the select templates
        /// as separate date values next to the text fields of the same name.
        /// </summary>
        public override Zast ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var ergebnis = new Zast
                               {
                                   zast_key_wkat  = _ErmittleWert<int>(datensatz, "zast_key_wkat"),
                                   zast_key_waka  = _ErmittleWert<int>(datensatz, "zast_key_waka"),
                                   zast_key_wart  = _ErmittleWert<int>(datensatz, "zast_key_wart"),
                                   zast_key_zast  = _ErmittleWert<int>(datensatz, "zast_key_zast"),
                                   zast_bild_name = _ErmittleWert<string>(datensatz, "zast_bild_name"),
                                   zast_modell = _ErmittleWert<string>(datensatz, "zast_modell"),
                                   zast_lief_bestellnr = _ErmittleWert<string>(datensatz, "zast_lief_bestellnr"),
                                   zast_lief_bestellnr_bereinigt = _ErmittleWert<string>(datensatz, "zast_lief_bestellnr_bereinigt"),
                                   zast_lief_ausfuehrung = _ErmittleWert<string>(datensatz, "zast_lief_ausfuehrung"),
                                   zast_herst_bestellnr = _ErmittleWert<string>(datensatz, "zast_herst_bestellnr"),
                                   zast_herst_bestellnr_bereinigt = _ErmittleWert<string>(datensatz, "zast_herst_bestellnr_bereinigt"),
                                   zast_herst_ausfuehrung = _ErmittleWert<string>(datensatz, "zast_herst_ausfuehrung"),
                                   zast_lief_gln = _ErmittleWert<string>(datensatz, "zast_lief_gln"),
                                   zast_lief_kurzbez = _ErmittleWert<string>(datensatz, "zast_lief_kurzbez"),
                                   zast_herst_gln = _ErmittleWert<string>(datensatz, "zast_herst_gln"),
                                   zast_herst_kurzbez = _ErmittleWert<string>(datensatz, "zast_herst_kurzbez"),
                                   zast_eigenschaften = _ErmittleWert<string>(datensatz, "zast_eigenschaften"),
                                   zast_katalognr = _ErmittleWert<string>(datensatz, "zast_katalognr"),
                                   zast_katalogbez = _ErmittleWert<string>(datensatz, "zast_katalogbez"),
                                   zast_katalogsaison = _ErmittleWert<string>(datensatz, "zast_katalogsaison"),
                                   zast_eas = _ErmittleWert<string>(datensatz, "zast_eas"),
                                   zast_fedas = _ErmittleWert<string>(datensatz, "zast_fedas"),
                                   zast_bestellbar_von = _ErmittleWert<string>(datensatz, "zast_bestellbar_von"),
                                   zast_bestellbar_bis = _ErmittleWert<string>(datensatz, "zast_bestellbar_bis"),
                                   zast_lieferbar_von = _ErmittleWert<string>(datensatz, "zast_lieferbar_von"),
                                   zast_lieferbar_bis = _ErmittleWert<string>(datensatz, "zast_lieferbar_bis"),
                                   zast_lieferterminperiode = _ErmittleWert<string>(datensatz, "zast_lieferterminperiode"),
                                   zast_ek_brutto = _ErmittleWert<decimal?>(datensatz, "zast_ek_brutto"),
                                   zast_vk_soll = _ErmittleWert<decimal?>(datensatz, "zast_vk_soll"),
                                   zast_preisspruenge = _ErmittleWert<short?>(datensatz, "zast_preisspruenge"),
                                   zast_mbm = _ErmittleWert<string>(datensatz, "zast_mbm"),
                                   zast_vpe = _ErmittleWert<string>(datensatz, "zast_vpe"),
                                   zast_sortiment = _ErmittleWert<short?>(datensatz, "zast_sortiment"),
                                   zast_ean = _ErmittleWert<string>(datensatz, "zast_ean"),
                                   zast_ek_set_nr = _ErmittleWert<string>(datensatz, "zast_ek_set_nr"),
                                   zast_land = _ErmittleWert<string>(datensatz, "zast_land"),
                                   zast_wkat_editdat = _ErmittleWert<DateTime?>(datensatz, "zast_wkat_editdat"),
                                   zast_verfuegbar_bis = _ErmittleWert<DateTime?>(datensatz, "zast_verfuegbar_bis"),
                                   zast_manueller_artikel = _ErmittleWert<bool>(datensatz, "zast_manueller_artikel"),
                                   zast_editdat = _ErmittleWert<DateTime?>(datensatz, "zast_editdat"),
                                   zast_IstSabu = _ErmittleWert<bool>(datensatz, "zast_IstSabu"),
                                   zast_Marke = _ErmittleWert<string>(datensatz, "zast_Marke"),
                                   zast_selviro_artnr = _ErmittleWert<string>(datensatz, "zast_selviro_artnr"),

                                   zast_bestellbar_von_date = _ErmittleWert<DateTime?>(datensatz, "zast_bestellbar_von_DATE"),
                                   zast_bestellbar_bis_date = _ErmittleWert<DateTime?>(datensatz, "zast_bestellbar_bis_DATE"),
                                   zast_lieferbar_von_date = _ErmittleWert<DateTime?>(datensatz, "zast_lieferbar_von_DATE"),
                                   zast_lieferbar_bis_date = _ErmittleWert<DateTime?>(datensatz, "zast_lieferbar_bis_DATE"),


                                   Status = ElementStatus.Unveraendert
                               };
            return ergebnis;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Zast element)
        {
            return new IDataParameter[]
                {
                    Abfragen.ErzeugeParameter("@ZastKeyWkat", element.zast_key_wkat),
                    Abfragen.ErzeugeParameter("@ZastKeyWaka", element.zast_key_waka),
                    Abfragen.ErzeugeParameter("@ZastKeyWart", element.zast_key_wart),
                    Abfragen.ErzeugeParameter("@ZastKeyZast", element.zast_key_zast),
                    Abfragen.ErzeugeParameter("@ZastBildName", element.zast_bild_name),
                    Abfragen.ErzeugeParameter("@ZastModell", element.zast_modell),
                    Abfragen.ErzeugeParameter("@ZastLiefBestellnr", element.zast_lief_bestellnr),
                    Abfragen.ErzeugeParameter("@ZastLiefBestellnrBereinigt", element.zast_lief_bestellnr_bereinigt),
                    Abfragen.ErzeugeParameter("@ZastLiefAusfuehrung", element.zast_lief_ausfuehrung),
                    Abfragen.ErzeugeParameter("@ZastHerstBestellnr", element.zast_herst_bestellnr),
                    Abfragen.ErzeugeParameter("@ZastHerstBestellnrBereinigt", element.zast_herst_bestellnr_bereinigt),
                    Abfragen.ErzeugeParameter("@ZastHerstAusfuehrung", element.zast_herst_ausfuehrung),
                    Abfragen.ErzeugeParameter("@ZastLiefGln", element.zast_lief_gln),
                    Abfragen.ErzeugeParameter("@ZastLiefKurzbez", element.zast_lief_kurzbez),
                    Abfragen.ErzeugeParameter("@ZastHerstGln", element.zast_herst_gln),
                    Abfragen.ErzeugeParameter("@ZastHerstKurzbez", element.zast_herst_kurzbez),
                    Abfragen.ErzeugeParameter("@ZastEigenschaften", element.zast_eigenschaften),
                    Abfragen.ErzeugeParameter("@ZastKatalognr", element.zast_katalognr),
                    Abfragen.ErzeugeParameter("@ZastKatalogbez", element.zast_katalogbez),
                    Abfragen.ErzeugeParameter("@ZastKatalogsaison", element.zast_katalogsaison),
                    Abfragen.ErzeugeParameter("@ZastEas", element.zast_eas),
                    Abfragen.ErzeugeParameter("@ZastFedas", element.zast_fedas),
                    Abfragen.ErzeugeParameter("@ZastBestellbarVon", element.zast_bestellbar_von),
                    Abfragen.ErzeugeParameter("@ZastBestellbarBis", element.zast_bestellbar_bis),
                    Abfragen.ErzeugeParameter("@ZastLieferbarVon", element.zast_lieferbar_von),
                    Abfragen.ErzeugeParameter("@ZastLieferbarBis", element.zast_lieferbar_bis),
                    Abfragen.ErzeugeParameter("@ZastLieferterminperiode", element.zast_lieferterminperiode),
                    Abfragen.ErzeugeParameter("@ZastEkBrutto", element.zast_ek_brutto),
                    Abfragen.ErzeugeParameter("@ZastVkSoll", element.zast_vk_soll),
                    Abfragen.ErzeugeParameter("@ZastPreisspruenge", element.zast_preisspruenge),
                    Abfragen.ErzeugeParameter("@ZastMbm", element.zast_mbm),
                    Abfragen.ErzeugeParameter("@ZastVpe", element.zast_vpe),
                    Abfragen.ErzeugeParameter("@ZastSortiment", element.zast_sortiment),
                    Abfragen.ErzeugeParameter("@ZastEan", element.zast_ean),
                    Abfragen.ErzeugeParameter("@ZastEkSetNr", element.zast_ek_set_nr),
                    Abfragen.ErzeugeParameter("@ZastLand", element.zast_land),
                    Abfragen.ErzeugeParameter("@ZastWkatEditdat", element.zast_wkat_editdat),
                    Abfragen.ErzeugeParameter("@ZastVerfuegbarBis", element.zast_verfuegbar_bis),
                    Abfragen.ErzeugeParameter("@ZastManuellerArtikel", element.zast_manueller_artikel),
                    Abfragen.ErzeugeParameter("@ZastEditdat", element.zast_editdat),
                    Abfragen.ErzeugeParameter("@ZastIstSabu", element.zast_IstSabu),
                    Abfragen.ErzeugeParameter("@ZastMarke", element.zast_Marke),
                    Abfragen.ErzeugeParameter("@ZastSelviroArtnr", element.zast_selviro_artnr)
                };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Zast element)
        {
            return new IDataParameter[]
                {
                    Abfragen.ErzeugeParameter("@ZastKeyWkat", element.zast_key_wkat),
                    Abfragen.ErzeugeParameter("@ZastKeyWaka", element.zast_key_waka),
                    Abfragen.ErzeugeParameter("@ZastKeyWart", element.zast_key_wart),
                    Abfragen.ErzeugeParameter("@ZastKeyZast", element.zast_key_zast)
                };
        }

        /// <summary>
        /// Each call builds a new ZastPruefung and replaces the previous messages completely
        /// instead of adding to them.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Zast element)
        {
            AktuelleFehlermeldungen = new ZastPruefung().Pruefe(element);
        }
    }
}
