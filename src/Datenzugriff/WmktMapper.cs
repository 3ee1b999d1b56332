/*
 * Maps rows of the dbo.wmkt mail account table to Wmkt objects and back, filtered by the client
 * number taken from ServerParameter.Mandant. Login, address and client id are encrypted in the
 * database; rows read back are decrypted in place by the row hook, and the password is decrypted
 * into wmkt_passwort_entschluesselt only by the lookup methods that ask for it. Saves encrypt the
 * passed objects in place, hand them to the base mapper and then decrypt them again. A separate
 * query finds the next free numeric account code per client.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen.Datenbankzugriff;
using Implementationen.Verschluesselung;

namespace ElvoNex.Datenzugriff
{
    public class WmktMapper : DatenMapper<Wmkt>, IWmktMapper
    {
        /// <summary>
        /// Gap-finding query, set in _DefiniereZusaetzlicheSqlStatements and run only by
        /// HoleNeuesKennzeichen.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;
        /// <summary>
        /// Used for every encryption and decryption in this mapper, so stored values can only be
        /// read back with a provider that does the same.
        /// </summary>
        private readonly ICryptoProvider _ElvoNexCryptoProvider;

        /// <summary>
        /// Without an explicit provider, ElvoNexCryptoProvider is used.
        /// </summary>
        public WmktMapper() : this(new ElvoNexCryptoProvider())
        { }

        public WmktMapper(ICryptoProvider cryptoProvider)
        {
            _ElvoNexCryptoProvider = cryptoProvider;
        }

        /// <summary>
        /// Without an explicit provider, ElvoNexCryptoProvider is used together with the given
        /// database access.
        /// </summary>
        public WmktMapper(IDbZugriff dbZugriff) : this(dbZugriff, new ElvoNexCryptoProvider())
        { }

        public WmktMapper(IDbZugriff dbZugriff, ICryptoProvider elvoNexCryptoProvider) : base(dbZugriff)
        {
            _ElvoNexCryptoProvider = elvoNexCryptoProvider;
        }

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Selects only the client column for the given client.
            _SqlSelectKurzliste = @"SELECT wmkt_mandant FROM dbo.wmkt WHERE wmkt_mandant = @WmktMandant";

            // Keeps only purely numeric codes below 999999 and returns the smallest whose
            // successor, cast back to text, is not present, or 0 if there is none. Example: codes
            // "1", "2", "4" give 1 (excluded, "2" exists), 2 and 4 as candidates, so the result is
            // 2.
            _SqlSelectMaxKennzeichen = "\r\n" +
                "SELECT IFNULL(MIN(CAST(wmkt_wmkt AS INT)), 0)     \r\n" +
                "  FROM dbo.wmkt\r\n" +
                " WHERE wmkt_mandant = @WmktMandant     \r\n" +
                "   AND wmkt_wmkt NOT REGEXP '[A-Za-z]'  \r\n" +
                "   AND (wmkt_wmkt REGEXP '[A-Za-z]' OR CAST(wmkt.wmkt_wmkt AS INT) < 999999)\r\n" +
                "   AND NOT EXISTS(SELECT wmkt_mandant FROM dbo.wmkt A WHERE A.wmkt_mandant = wmkt.wmkt_mandant AND A.wmkt_wmkt = CAST(CAST(wmkt.wmkt_wmkt AS INT) + 1 AS CHAR(6)))";
        }

        /// <summary>
        /// Reads one account by client and key; login, address and client id come back decrypted,
        /// the password stays encrypted.
        /// </summary>
        public Wmkt HoleEmailKontodatenFuer(ServerParameter parameter, int keyWmkt)
        {
            IList<Wmkt> liste = _HoleEmailKontodatenFuer(parameter, keyWmkt);

            // No match yields null rather than an exception.
            if (liste == null || !liste.Any())
                return null;

            return liste.FirstOrDefault();
        }

        /// <summary>
        /// Same lookup, but also fills wmkt_passwort_entschluesselt; login, address and client id
        /// are decrypted by the row hook alone.
        /// </summary>
        public Wmkt HoleEmailKontodatenMitEntschluesseltemKennwortFuer(ServerParameter parameter, int keyWmkt)
        {
            // Same query as HoleEmailKontodatenFuer; only the first row is used.
            IList<Wmkt> liste = _HoleEmailKontodatenFuer(parameter, keyWmkt);

            if (liste == null || !liste.Any())
                return null;

            // Decrypts wmkt_passwort into wmkt_passwort_entschluesselt on that row.
            return _EntschluesselePasswortIn(liste.FirstOrDefault());
        }

        public override void Speichere(ServerParameter serverParameter, Wmkt element)
        {
            // Encrypts the passed object in place for the save and decrypts it afterwards, so a
            // second save of the same object does not encrypt the fields twice.
            _VerschlueselleFelderIn(element);
            try
            {
                base.Speichere(serverParameter, element);
            }
            finally
            {
                // Runs in finally, so the object is restored to plain text even when the base save
                // throws.
                _EntschluesseleVerschluesselteFelder(element);
            }
        }

        public override void SpeichereListe(ServerParameter serverParameter, IList<Wmkt> elemente)
        {
            // Every element of the list is encrypted in place for the base save and decrypted
            // afterwards, as in Speichere.
            elemente.Each(_VerschlueselleFelderIn);
            try
            {
                base.SpeichereListe(serverParameter, elemente);
            }
            finally
            {
                // Runs in finally, so all elements are restored even when the base list save
                // throws.
                elemente.Each(e => _EntschluesseleVerschluesselteFelder(e));
            }
        }

        /// <summary>
        /// Builds the next account code for the current client from the gap query. Example: for
        /// codes "1", "2", "4" the query returns 2 and the result is "3"; for a client with no
        /// numeric codes it returns 0 and the result is "1".
        /// </summary>
        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] parameter =
            {
                Abfragen.ErzeugeParameter("@WmktMandant", serverParameter.Mandant),
            };
            // The server returns the number as a 64-bit integer; IFNULL makes sure it is never
            // DBNull.
            int wmktWmktAlt = Convert.ToInt32(Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, CommandType.Text));
            // Moves from the last code of a run to the first free code after it.
            wmktWmktAlt = wmktWmktAlt + 1;

            // Invariant culture keeps the number free of culture-specific formatting, matching the
            // numeric text compared in the query.
            return wmktWmktAlt.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Stores the result of WmktPruefung as the current error messages; for new elements it
        /// also records the key as the inserted key.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Wmkt element)
        {
            AktuelleFehlermeldungen = new WmktPruefung().Pruefe(element);

            // The key is written in invariant culture so it reads the same on every machine.
            if (element.Status == ElementStatus.Neu)
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.wmkt_key_wmkt.ToString(CultureInfo.InvariantCulture);

        }

        /// <summary>
        /// Override hook for a row read from the database; it ignores the record and decrypts
        /// login, address and client id of the element, leaving the password encrypted.
        /// </summary>
        protected override Wmkt _AktualisiereDatenobjektAus(IDataRecord datensatz, Wmkt element)
        {
            return _EntschluesseleVerschluesselteFelder(element);
        }

        /// <summary>
        /// Decrypts in place and returns the same object, so it can be used both as the row hook
        /// and after a save.
        /// </summary>
        private Wmkt _EntschluesseleVerschluesselteFelder(Wmkt element)
        {
            element.wmkt_login = _ElvoNexCryptoProvider.Decrypt(element.wmkt_login);
            element.wmkt_adresse = _ElvoNexCryptoProvider.Decrypt(element.wmkt_adresse);
            element.wmkt_client_id = _ElvoNexCryptoProvider.Decrypt(element.wmkt_client_id);

            return element;
        }

        private Wmkt _EntschluesselePasswortIn(Wmkt element)
        {
            _EntschluesselePasswort(element);

            return element;
        }

        /// <summary>
        /// Login and address are always encrypted; client id only when set. The password is taken
        /// from the plain-text field and written to wmkt_passwort only when that field is filled;
        /// otherwise the stored encrypted password stays as it is.
        /// </summary>
        private void _VerschlueselleFelderIn(Wmkt element)
        {
            element.wmkt_login = _ElvoNexCryptoProvider.Encrypt(element.wmkt_login);
            element.wmkt_adresse = _ElvoNexCryptoProvider.Encrypt(element.wmkt_adresse);

            if (!string.IsNullOrEmpty(element.wmkt_client_id))
                element.wmkt_client_id = _ElvoNexCryptoProvider.Encrypt(element.wmkt_client_id);

            if (!string.IsNullOrEmpty(element.wmkt_passwort_entschluesselt))
                element.wmkt_passwort = _ElvoNexCryptoProvider.Encrypt(element.wmkt_passwort_entschluesselt);
        }

        /// <summary>
        /// Runs _SqlSelectEinen with the client from the server parameters and the given account
        /// key; the parameter names must match that statement.
        /// </summary>
        private IList<Wmkt> _HoleEmailKontodatenFuer(ServerParameter parameter, int keyWmkt)
        {
            IDataParameter[] parameterListe =
            {
                Abfragen.ErzeugeParameter("@WmktMandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@WmktKeyWmkt", keyWmkt)
            };

            return _FuehreSqlStatementAus(parameter, parameterListe, _SqlSelectEinen);
        }

        /// <summary>
        /// Returns accounts whose connection type equals 1, with the password decrypted on each.
        /// </summary>
        public ObservableCollection<Wmkt> HoleAlleMailkontenFuerSmtpVersand(ServerParameter serverParameter)
        {
            List<Filterkriterium> kriterien = new List<Filterkriterium>()
            {
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Standard,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wmkt_mailserververbindungsart",
                    Wert = (byte)1
                }
            };

            var alleMailkonten = HoleAlleFuerFilter(serverParameter, kriterien);
            var kontenMitEntschluesseltem = _EntschluesselePasswort(alleMailkonten);

            return kontenMitEntschluesseltem;
        }

        /// <summary>
        /// Returns accounts whose connection type is 2 or 3, with the password decrypted on each.
        /// </summary>
        public ObservableCollection<Wmkt> HoleAlleMailkontenFuerMailAbruf(ServerParameter serverParameter)
        {
            List<Filterkriterium> kriterien = new List<Filterkriterium>()
            {
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Standard,
                    Operator = Operator.SelectIn,
                    Tabellenfeld = "wmkt_mailserververbindungsart",
                    Wert = "2,3"
                }
            };

            var alleMailkonten = HoleAlleFuerFilter(serverParameter, kriterien);
            var kontenMitEntschluesseltem = _EntschluesselePasswort(alleMailkonten);

            return kontenMitEntschluesseltem;
        }

        /// <summary>
        /// Decrypts in place and returns the same collection, not a copy.
        /// </summary>
        private ObservableCollection<Wmkt> _EntschluesselePasswort(ObservableCollection<Wmkt> liste)
        {
            liste.Each(_EntschluesselePasswort);

            return liste;
        }

        /// <summary>
        /// Overwrites the plain-text field from the stored encrypted password.
        /// </summary>
        private void _EntschluesselePasswort(Wmkt element)
        {
            element.wmkt_passwort_entschluesselt = _ElvoNexCryptoProvider.Decrypt(element.wmkt_passwort);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.wmkt WHERE wmkt_mandant = @Mandant";
            _SqlSelectEinen =
                "SELECT * FROM dbo.wmkt WHERE wmkt_mandant = @WmktMandant" +
                "   AND wmkt_key_wmkt = @WmktKeyWmkt";
            _SqlDelete =
                "DELETE FROM dbo.wmkt WHERE wmkt_mandant = @WmktMandant" +
                "   AND wmkt_key_wmkt = @WmktKeyWmkt";
            // Updates every column except the key columns, which identify the row; the parameter
            // names must match _ErstelleParameterListeFuerSpeicherung.
            _SqlUpdate =
                " UPDATE dbo.wmkt" +
                "    SET wmkt_wmkt = @WmktWmkt," +
                "        wmkt_bez = @WmktBez," +
                "        wmkt_name = @WmktName," +
                "        wmkt_adresse = @WmktAdresse," +
                "        wmkt_server = @WmktServer," +
                "        wmkt_port = @WmktPort," +
                "        wmkt_login = @WmktLogin," +
                "        wmkt_passwort = @WmktPasswort," +
                "        wmkt_client_id = @WmktClientId," +
                "        wmkt_ssl_tls = @WmktSslTls," +
                "        wmkt_mailserververbindungsart = @WmktMailserverVerbindungsart," +
                "        wmkt_loeschen = @WmktLoeschen," +
                "        wmkt_format = @WmktFormat," +
                "        wmkt_editor = @WmktEditor," +
                "        wmkt_editdat = @WmktEditdat," +
                "        wmkt_key_kund = @WmktKeyKund" +
                " WHERE wmkt_mandant = @WmktMandant" +
                "   AND wmkt_key_wmkt = @WmktKeyWmkt";
            // Writes all columns, including both key columns, from the same parameter list as the
            // update.
            _SqlInsert =
                "INSERT dbo.wmkt (wmkt_mandant, wmkt_key_wmkt, wmkt_wmkt, wmkt_bez," +
                "   wmkt_name, wmkt_adresse, wmkt_server, wmkt_port," +
                "   wmkt_login, wmkt_passwort, wmkt_client_id, wmkt_ssl_tls," +
                "   wmkt_mailserververbindungsart, wmkt_loeschen, wmkt_format, wmkt_editor," +
                "   wmkt_editdat, wmkt_key_kund)" +
                " VALUES (@WmktMandant, @WmktKeyWmkt, @WmktWmkt, @WmktBez," +
                "   @WmktName, @WmktAdresse, @WmktServer, @WmktPort," +
                "   @WmktLogin, @WmktPasswort, @WmktClientId, @WmktSslTls," +
                "   @WmktMailserverVerbindungsart, @WmktLoeschen, @WmktFormat, @WmktEditor," +
                "   @WmktEditdat, @WmktKeyKund)";
            _SqlDeleteFuerFilter = "DELETE FROM dbo.wmkt WHERE wmkt_mandant = @Mandant";
        }

        /// <summary>
        /// A client number of 0 is rejected with an ArgumentException; the type is a byte, so this
        /// is the only value the check can catch.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Wmkt element)
        {
            if (element.wmkt_mandant <= 0)
                throw new ArgumentException();
        }

        /// <summary>
        /// Reads each column with the type of its field; wmkt_key_kund may be null. Login, address,
        /// client id and password are still encrypted at this point.
        /// </summary>
        public override Wmkt ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Wmkt
            {
                wmkt_mandant = _ErmittleWert<byte>(datensatz, "wmkt_mandant"),
                wmkt_key_wmkt = _ErmittleWert<int>(datensatz, "wmkt_key_wmkt"),
                wmkt_wmkt = _ErmittleWert<string>(datensatz, "wmkt_wmkt"),
                wmkt_bez = _ErmittleWert<string>(datensatz, "wmkt_bez"),
                wmkt_name = _ErmittleWert<string>(datensatz, "wmkt_name"),
                wmkt_adresse = _ErmittleWert<string>(datensatz, "wmkt_adresse"),
                wmkt_server = _ErmittleWert<string>(datensatz, "wmkt_server"),
                wmkt_port = _ErmittleWert<int>(datensatz, "wmkt_port"),
                wmkt_login = _ErmittleWert<string>(datensatz, "wmkt_login"),
                wmkt_passwort = _ErmittleWert<string>(datensatz, "wmkt_passwort"),
                wmkt_client_id = _ErmittleWert<string>(datensatz, "wmkt_client_id"),
                wmkt_ssl_tls = _ErmittleWert<sbyte>(datensatz, "wmkt_ssl_tls"),
                wmkt_mailserververbindungsart = _ErmittleWert<sbyte>(datensatz, "wmkt_mailserververbindungsart"),
                wmkt_loeschen = _ErmittleWert<bool>(datensatz, "wmkt_loeschen"),
                wmkt_format = _ErmittleWert<string>(datensatz, "wmkt_format"),
                wmkt_editor = _ErmittleWert<short>(datensatz, "wmkt_editor"),
                wmkt_editdat = _ErmittleWert<DateTime>(datensatz, "wmkt_editdat"),
                wmkt_key_kund = _ErmittleWert<int?>(datensatz, "wmkt_key_kund")
            };

            // Marks the element as loaded from the database, as opposed to new.
            element.Status = ElementStatus.DatenAusDatenbank;

            return element;
        }

        /// <summary>
        /// One list serves both insert and update. It takes the field values as they are when
        /// called, which during Speichere are already encrypted.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wmkt element)
        {
            return new[]
                {
                    Abfragen.ErzeugeParameter("@WmktMandant", element.wmkt_mandant),
                    Abfragen.ErzeugeParameter("@WmktKeyWmkt", element.wmkt_key_wmkt),
                    Abfragen.ErzeugeParameter("@WmktWmkt", element.wmkt_wmkt),
                    Abfragen.ErzeugeParameter("@WmktBez", element.wmkt_bez),
                    Abfragen.ErzeugeParameter("@WmktName", element.wmkt_name),
                    Abfragen.ErzeugeParameter("@WmktAdresse", element.wmkt_adresse),
                    Abfragen.ErzeugeParameter("@WmktServer", element.wmkt_server),
                    Abfragen.ErzeugeParameter("@WmktPort", element.wmkt_port),
                    Abfragen.ErzeugeParameter("@WmktLogin", element.wmkt_login),
                    Abfragen.ErzeugeParameter("@WmktPasswort", element.wmkt_passwort),
                    Abfragen.ErzeugeParameter("@WmktClientId", element.wmkt_client_id),
                    Abfragen.ErzeugeParameter("@WmktSslTls", element.wmkt_ssl_tls),
                    Abfragen.ErzeugeParameter("@WmktMailserverVerbindungsart", element.wmkt_mailserververbindungsart),
                    Abfragen.ErzeugeParameter("@WmktLoeschen", element.wmkt_loeschen),
                    Abfragen.ErzeugeParameter("@WmktFormat", element.wmkt_format),
                    Abfragen.ErzeugeParameter("@WmktEditor", element.wmkt_editor),
                    Abfragen.ErzeugeParameter("@WmktEditdat", element.wmkt_editdat),
                    Abfragen.ErzeugeParameter("@WmktKeyKund", element.wmkt_key_kund),
                };
        }

        /// <summary>
        /// Only the key columns, matching _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wmkt element)
        {
            return new[]
                {
                    Abfragen.ErzeugeParameter("@WmktMandant", element.wmkt_mandant),
                    Abfragen.ErzeugeParameter("@WmktKeyWmkt", element.wmkt_key_wmkt),
                };
        }
    }
}
