/*
 * Maps customer catalog permissions in dbo.wber, keyed by wber_key_wkat, wber_wknd_nr and
 * wber_ecc_catid, to Wber objects and back. Besides the generated per-row statements, it runs a
 * join that derives the permissions for one catalog from wkat, eber and wknd. That join aliases
 * its columns to the wber_* names, so the same record mapping reads its rows. Key checks require
 * all three parts, and validation messages come from a new WberPruefung for each element.
 */
using System;
using System.Collections.Generic;
using System.Data;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Stellt alle Methoden für die Arbeit mit den Katalogberechtigungen von Kunden bereit.
    /// </summary>
    public class WberMapper : DatenMapper<Wber>, IWberMapper
    {
        /// <summary>
        /// Holds the join query that is set in _DefiniereZusaetzlicheSqlStatements and run by
        /// HoleKundenMitBerechtigung.
        /// </summary>
        protected String _SqlSelectHoleKundenMitBerechtigung;
        /// <summary>
        /// Mit Hilfe der Methode werden Datenbankspezifische SQL-Statements zusätzlich definiert.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT * FROM dbo.wber ";
            // A catalog row links to eber on supplier GLN, ECC catalog id and ekat key, and eber
            // links to customers where the retailer GLN equals wknd_iln; rows with a null catalog
            // id are excluded.
            _SqlSelectHoleKundenMitBerechtigung = "SELECT wkat.wkat_key_wkat AS wber_key_wkat, wknd.wknd_nr AS wber_wknd_nr, eber.eber_ecc_catid AS wber_ecc_catid FROM dbo.wkat JOIN dbo.eber ON wkat.wkat_gln = eber.eber_lief_gln AND wkat.wkat_ecc_catid = eber.eber_ecc_catid AND eber.eber_key_ekat = wkat.wkat_key_ekat JOIN dbo.wknd ON eber.eber_retailer_gln = wknd.wknd_iln WHERE wkat.wkat_key_ekat = @keyEkat AND wkat.wkat_ecc_catid IS NOT NULL AND wkat.wkat_ecc_catid = @eccCatId";
            // _SqlInsert is also assigned in _DefiniereGenerierteSqlStatements, so whichever of
            // the two methods runs last decides which insert statement is used.
            _SqlInsert = "INSERT IGNORE INTO dbo.wber VALUES (@WberKeyWkat, @WberWkndNr, @WberEccCatid)";
        }

        public IList<Wber> HoleKundenMitBerechtigung(ServerParameter serverParameter, Prik katalog)
        {
            // @keyEkat takes the catalog's prik_key_import and @eccCatId takes its prik_ecc_catid;
            // for a catalog with import key 5 and catalog id 12, only wkat rows with both values
            // match.
            IDataParameter[] parameter = new[]
                                         {
                                             Abfragen.ErzeugeParameter("@keyEkat",
                                                                       katalog.prik_key_import),
                                             Abfragen.ErzeugeParameter("@eccCatId",
                                                                       katalog.prik_ecc_catid)
                                         };
            return _FuehreSqlStatementAus(serverParameter, parameter, _SqlSelectHoleKundenMitBerechtigung);
        }

        /// <summary>
        /// Initialisiert die von der jeweiligen Ableitung der <see cref="DatenMapper{TDatenObjekt}"/>-Klasse abhängigen SQL-Statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.wber ";

            // All three key columns must match to select or delete a single permission.
            _SqlSelectEinen = @"SELECT * FROM dbo.wber"
                              + " WHERE wber_key_wkat = @WberKeyWkat"
                              + "   AND wber_wknd_nr = @WberWkndNr"
                              + "   AND wber_ecc_catid = @WberEccCatid";

            _SqlDelete = @"DELETE FROM dbo.wber"
                         + " WHERE wber_key_wkat = @WberKeyWkat"
                         + "   AND wber_wknd_nr = @WberWkndNr"
                         + "   AND wber_ecc_catid = @WberEccCatid";

            _SqlUpdate = @" UPDATE";

            _SqlInsert = @"INSERT dbo.wber (wber_key_wkat, wber_wknd_nr, wber_ecc_catid) VALUES (@WberKeyWkat, @WberWkndNr, @WberEccCatid)";
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.wber ";
        }

        /// <summary>
        /// Prüft, ob das übergebene Element über die relevanten Schlüsselfelder verfügt.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Wber element)
        {
            // Every key part must be set: an integer key of 0 or below, or a null, empty or
            // whitespace customer number, throws; for example wkat 7, number "K1" and catid 0
            // fails on the catid.
            if (element.wber_key_wkat <= 0
                || String.IsNullOrWhiteSpace(element.wber_wknd_nr)
                || element.wber_ecc_catid <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt aus dem übergebenen Datensatz ein Datenobjekt.
        /// </summary>
        public override Wber ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Wber result = new Wber();
            // These column names match the aliases in the join query, so rows from either source
            // map the same way.
            result.wber_key_wkat = _ErmittleWert<Int32>(datensatz, "wber_key_wkat");
            result.wber_wknd_nr = _ErmittleWert<String>(datensatz, "wber_wknd_nr");
            result.wber_ecc_catid = _ErmittleWert<Int32>(datensatz, "wber_ecc_catid");

            result.Status = ElementStatus.Gelesen;

            return result;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wber element)
        {
            // The names match the placeholders in _SqlInsert and _SqlDelete.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@WberKeyWkat", element.wber_key_wkat),
                       Abfragen.ErzeugeParameter("@WberWkndNr", element.wber_wknd_nr),
                       Abfragen.ErzeugeParameter("@WberEccCatid", element.wber_ecc_catid)
                   };
        }
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wber element)
        {
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@WberKeyWkat", element.wber_key_wkat),
                       Abfragen.ErzeugeParameter("@WberWkndNr", element.wber_wknd_nr),
                       Abfragen.ErzeugeParameter("@WberEccCatid", element.wber_ecc_catid)
                   };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Wber element)
        {
            // Each call builds a new WberPruefung and replaces earlier messages with this
            // element's result.
            AktuelleFehlermeldungen = (new WberPruefung()).Pruefe(element);
        }
    }
}
