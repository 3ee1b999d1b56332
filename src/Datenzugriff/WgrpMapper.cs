/*
 * Maps dbo.wgrp rows to GlobaleDefinitionen.Wgrp objects through the DatenMapper hooks and adds
 * one query that lists the groups linked to a customer GLN. The standard statements address a row
 * by wgrp_nr. HoleAlleGruppenFuer instead joins to the wgzk table through GLN columns and hands
 * its own statement to the inherited _FuehreSqlStatementAus. The key check rejects a non-positive
 * wgrp_nr, and error messages come from WgrpPruefung.
 */
using System.Collections.Generic;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// <para>Mapper für das Datenbankobjekt Wgrp</para>
    /// </summary>
    public class WgrpMapper : DatenMapper<global::GlobaleDefinitionen.Wgrp>, IWgrpMapper
    {
        #region implementierte Methoden

        #region SQL_Statements

        /// <summary>
        /// A group is returned when at least one wgzk row pairs the given GLN with the group's
        /// wgrp_gln. Because EXISTS is used, each group appears once: with wgzk rows (X, G1), (X,
        /// G1) and (Y, G2), GLN X yields only G1.
        /// </summary>
        private const string _SqlHoleAlleGruppenFuerKundenGln = @"
SELECT * FROM dbo.wgrp 
 WHERE EXISTS (SELECT * FROM wgzk 
                WHERE wgzk_wknd_iln = @Gln
                  AND wgzk_wgrp_gln = wgrp_gln)";

        #endregion

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT * FROM dbo.wgrp ";
        }

        public IList<global::GlobaleDefinitionen.Wgrp> HoleAlleGruppenFuer(global::GlobaleDefinitionen.ServerParameter parameter, string kundeGln)
        {
            // The only parameter is @Gln, the one placeholder in the subquery; kundeGln is passed
            // on as given, with no check for null or empty.
            IDataParameter[] parameterListe =
                    {
                        Abfragen.ErzeugeParameter("@Gln", kundeGln),
                    };

            return _FuehreSqlStatementAus(parameter, parameterListe, _SqlHoleAlleGruppenFuerKundenGln);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle =
@"SELECT * 
  FROM dbo.wgrp ";

            _SqlSelectEinen =
@"SELECT * 
  FROM dbo.wgrp
 WHERE wgrp_nr = @WgrpNr";

            _SqlDelete =
@"DELETE
  FROM dbo.wgrp
 WHERE wgrp_nr = @WgrpNr";

            // wgrp_nr is the WHERE key and is not in the SET list, so an update does not change
            // it.
            _SqlUpdate =
@" UPDATE dbo.wgrp
   SET wgrp_gln = @WgrpGln,
       wgrp_bez = @WgrpBez,
       wgrp_exakte_eigenschaften = @WgrpExakteEigenschaften
 WHERE wgrp_nr = @WgrpNr";

            // wgrp_nr is inserted from the element, so it must be set before a new group is saved.
            _SqlInsert =
@"INSERT dbo.wgrp
  (wgrp_nr, wgrp_gln, wgrp_bez, wgrp_exakte_eigenschaften)
VALUES (@WgrpNr, @WgrpGln, @WgrpBez, @WgrpExakteEigenschaften)";

            _SqlDeleteFuerFilter =
@"DELETE 
  FROM dbo.wgrp ";
        }

        protected override void _PruefeSchluesselFelder(global::GlobaleDefinitionen.Wgrp element)
        {
            // Zero and negative numbers throw an ArgumentException with no message; for example, 0
            // or -3 fail while 1 passes.
            if (element.wgrp_nr <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        public override global::GlobaleDefinitionen.Wgrp ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            global::GlobaleDefinitionen.Wgrp zuLeffernde = new global::GlobaleDefinitionen.Wgrp()
            {
                wgrp_nr = _ErmittleWert<int>(datensatz, "wgrp_nr"),
                wgrp_gln = _ErmittleWert<string>(datensatz, "wgrp_gln"),
                wgrp_bez = _ErmittleWert<string>(datensatz, "wgrp_bez"),
                wgrp_exakte_eigenschaften = _ErmittleWert<string>(datensatz, "wgrp_exakte_eigenschaften")
            };
            // The status is set after all four values are read, so the returned group counts as
            // loaded.
            zuLeffernde.Status = global::GlobaleDefinitionen.ElementStatus.Geladen;
            return zuLeffernde;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(global::GlobaleDefinitionen.Wgrp element)
        {
            // These four names match the placeholders of both _SqlInsert and _SqlUpdate.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@WgrpNr", element.wgrp_nr),
                Abfragen.ErzeugeParameter("@WgrpGln", element.wgrp_gln),
                Abfragen.ErzeugeParameter("@WgrpBez", element.wgrp_bez),
                Abfragen.ErzeugeParameter("@WgrpExakteEigenschaften", element.wgrp_exakte_eigenschaften)
            };
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(global::GlobaleDefinitionen.Wgrp element)
        {
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@WgrpNr", element.wgrp_nr)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(global::GlobaleDefinitionen.Wgrp element)
        {
            // Replaces AktuelleFehlermeldungen with the result of a new WgrpPruefung.
            AktuelleFehlermeldungen = new global::GlobaleDefinitionen.WgrpPruefung().Pruefe(element);
        }

        #endregion

    }
}
