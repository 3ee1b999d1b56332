/*
 * Maps rows of dbo.wftp to GlobaleDefinitionen.Wftp objects and back by filling the SQL and
 * parameter hooks of DatenMapper. The statements set in the two definition methods address a row
 * by wftp_id. Their @-placeholders are the names produced by the two parameter-list methods, so a
 * column that is added or renamed has to change the statements, ErzeugeDatenObjektAus and the save
 * list together. Reading builds an object column by column and then marks it as loaded, and
 * checking fills AktuelleFehlermeldungen from WftpPruefung.
 */
using System.Data;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// <para>Mapper für das Datenbankobjekt Wftp</para>
    /// </summary>
    public class WftpMapper : DatenMapper<global::GlobaleDefinitionen.Wftp>, IWftpMapper
    {
        #region implementierte Methoden
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list selects every column of every row, the same as _SqlSelectAlle.
            _SqlSelectKurzliste = @"SELECT * FROM dbo.wftp ";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle =
@"SELECT * 
  FROM dbo.wftp ";

            _SqlSelectEinen =
@"SELECT * 
  FROM dbo.wftp
 WHERE wftp_id = @WftpId";

            _SqlDelete =
@"DELETE
  FROM dbo.wftp
 WHERE wftp_id = @WftpId";

            // The update writes every non-key column and finds the row by wftp_id, so the key
            // itself is not changed by it. A changed wftp_id on the element makes the update hit a
            // different row or none.
            _SqlUpdate =
@" UPDATE dbo.wftp
   SET wftp_bezeichnung = @WftpBezeichnung,
       wftp_server = @WftpServer,
       wftp_pfad = @WftpPfad,
       wftp_username = @WftpUsername,
       wftp_passwort = @WftpPasswort,
       wftp_passiv = @WftpPassiv,
       wftp_typ = @WftpTyp,
       wftp_ersteller = @WftpErsteller,
       wftp_loeschen = @WftpLoeschen,
       wftp_IstSabu = @WftpIstSabu,
       wftp_doppelte_dateinamen = @WftpDoppelteDateinamen
 WHERE wftp_id = @WftpId";

            // wftp_id is inserted from the element, so the element must already carry its key
            // value when it is saved as new.
            _SqlInsert =
@"INSERT dbo.wftp
  (wftp_id, wftp_bezeichnung, wftp_server, wftp_pfad,  
  wftp_username, wftp_passwort, wftp_passiv, wftp_typ,  
  wftp_ersteller, wftp_loeschen, wftp_IstSabu, wftp_doppelte_dateinamen)
VALUES (@WftpId, @WftpBezeichnung, @WftpServer, @WftpPfad,  
  @WftpUsername, @WftpPasswort, @WftpPassiv, @WftpTyp,  
  @WftpErsteller, @WftpLoeschen, @WftpIstSabu, @WftpDoppelteDateinamen)";

            // Has no WHERE clause of its own and ends with a space; run as it stands it removes
            // every row of dbo.wftp.
            _SqlDeleteFuerFilter =
@"DELETE 
  FROM dbo.wftp ";
        }

        /// <summary>
        /// Contains no check, so no Wftp is rejected here for its wftp_id, whether zero or
        /// negative.
        /// </summary>
        protected override void _PruefeSchluesselFelder(global::GlobaleDefinitionen.Wftp element)
        {
        }

        public override global::GlobaleDefinitionen.Wftp ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Each property is read by its column name with the type it has on the object:
            // wftp_typ as byte, the four flags as bool, wftp_id as int and the rest as string.
            global::GlobaleDefinitionen.Wftp zuLeffernde = new global::GlobaleDefinitionen.Wftp()
            {
                wftp_id = _ErmittleWert<int>(datensatz, "wftp_id"),
                wftp_bezeichnung = _ErmittleWert<string>(datensatz, "wftp_bezeichnung"),
                wftp_server = _ErmittleWert<string>(datensatz, "wftp_server"),
                wftp_pfad = _ErmittleWert<string>(datensatz, "wftp_pfad"),
                wftp_username = _ErmittleWert<string>(datensatz, "wftp_username"),
                wftp_passwort = _ErmittleWert<string>(datensatz, "wftp_passwort"),
                wftp_passiv = _ErmittleWert<bool>(datensatz, "wftp_passiv"),
                wftp_typ = _ErmittleWert<byte>(datensatz, "wftp_typ"),
                wftp_ersteller = _ErmittleWert<string>(datensatz, "wftp_ersteller"),
                wftp_loeschen = _ErmittleWert<bool>(datensatz, "wftp_loeschen"),
                wftp_IstSabu = _ErmittleWert<bool>(datensatz, "wftp_IstSabu"),
                wftp_doppelte_dateinamen = _ErmittleWert<bool>(datensatz, "wftp_doppelte_dateinamen")
            };
            // Set only after all values are read, so the returned object carries the Geladen
            // status instead of the one a new Wftp starts with.
            zuLeffernde.Status = global::GlobaleDefinitionen.ElementStatus.Geladen;
            return zuLeffernde;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(global::GlobaleDefinitionen.Wftp element)
        {
            // One list serves both _SqlInsert and _SqlUpdate, and both use all twelve names, so a
            // name spelled differently here leaves its placeholder unmatched in both statements.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@WftpId", element.wftp_id),
                Abfragen.ErzeugeParameter("@WftpBezeichnung", element.wftp_bezeichnung),
                Abfragen.ErzeugeParameter("@WftpServer", element.wftp_server),
                Abfragen.ErzeugeParameter("@WftpPfad", element.wftp_pfad),
                Abfragen.ErzeugeParameter("@WftpUsername", element.wftp_username),
                Abfragen.ErzeugeParameter("@WftpPasswort", element.wftp_passwort),
                Abfragen.ErzeugeParameter("@WftpPassiv", element.wftp_passiv),
                Abfragen.ErzeugeParameter("@WftpTyp", element.wftp_typ),
                Abfragen.ErzeugeParameter("@WftpErsteller", element.wftp_ersteller),
                Abfragen.ErzeugeParameter("@WftpLoeschen", element.wftp_loeschen),
                Abfragen.ErzeugeParameter("@WftpIstSabu", element.wftp_IstSabu),
                Abfragen.ErzeugeParameter("@WftpDoppelteDateinamen", element.wftp_doppelte_dateinamen)
            };
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(global::GlobaleDefinitionen.Wftp element)
        {
            // Only the key is passed for deletion, matching the single @WftpId placeholder in
            // _SqlDelete.
            return new IDataParameter[] {
                Abfragen.ErzeugeParameter("@WftpId", element.wftp_id)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(global::GlobaleDefinitionen.Wftp element)
        {
            // A new WftpPruefung is made for each call, and its result replaces the previous
            // messages rather than adding to them.
            AktuelleFehlermeldungen = new global::GlobaleDefinitionen.WftpPruefung().Pruefe(element);
        }
        #endregion

    }
}
