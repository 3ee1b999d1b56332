/*
 * Adds queries beyond the generated single-table statements. These look up waka rows by catalog
 * key plus EAN or article key, fetch the component rows of a display article, list distinct image
 * names with supplier data, and refresh waka_ek_set in bulk. The bulk refresh first has
 * WesaInSpeicher build wesa_mem, then runs one UPDATE joined against it; failures of those two
 * steps are collected in AktuelleFehlermeldungen. Saving goes through the base mapper after
 * waka_editdat has been stamped on new or changed elements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using ElvoNex;


namespace ElvoNex.Datenzugriff {
    public  partial class WakaMapper : DatenMapper<Waka>, IWakaMapper {
		
		public IWesaInSpeicherKopierer WesaInSpeicher { get; set; }


        protected string _SqlFuerHoleKatalogartikelFuer;
        protected string _SqlAktualisiereWakaEkSet;
        protected string _SqlSelectBildnamenListe;
        protected string _SqlFuerHoleKatalogartikelFuerKeyWakaUndKeyWart;
        private string _SqlHoleDisplaykomponentenFuerKeyWakaUndKeyWaka;

        protected override void _DefiniereZusaetzlicheSqlStatements() {
            _SqlSelectKurzliste =
               @"SELECT * FROM dbo.waka ";

            // Inner joins through wart to wagr, so an article whose wart has no wagr row with that
            // EAN is never returned.
            _SqlFuerHoleKatalogartikelFuer =
@"
SELECT waka.*
  FROM dbo.waka
  JOIN dbo.wart
    ON wart_key_wart = waka_key_wart
  JOIN dbo.wagr
    ON wagr_key_wart = wart_key_wart
 WHERE waka_key_wkat = @WakaKeyWkat
   AND wagr_ean_bereinigt = @WagrEan";

            // Joins wagr without filtering on it. Each waka row therefore comes back once per wagr
            // row of its wart, and not at all when there is none.
            _SqlFuerHoleKatalogartikelFuerKeyWakaUndKeyWart =
@"
SELECT waka.*
  FROM dbo.waka
  JOIN dbo.wart
    ON wart_key_wart = waka_key_wart
  JOIN dbo.wagr
    ON wagr_key_wart = wart_key_wart
 WHERE waka_key_wkat = @WakaKeyWkat
   AND waka_key_wart = @WakaKeyWart";

            // Written in MySQL syntax (JOIN before SET, one-argument ISNULL), hence the guard in
            // _PruefDbVerbindung. The LEFT JOIN yields 1 when a wesa_mem row with a non-null
            // wesa_ekset matches article number, catalog number and supplier GLN, and 0 otherwise.
            // The WHERE clause limits the write to rows whose flag would actually change.
            _SqlAktualisiereWakaEkSet =
                @"
UPDATE dbo.waka 
 INNER JOIN dbo.wkat 
    ON wkat.wkat_key_wkat = waka.waka_key_wkat 
  LEFT JOIN dbo.wesa_mem  
    ON wesa_artikelnr = waka_artnr 
   AND wesa_katalognr = wkat_katalognr 
   AND wesa_gln_lieferant = wkat_gln
   SET waka.waka_ek_set = CASE WHEN ISNULL(wesa_mem.wesa_ekset) THEN 0 ELSE 1 END  
 WHERE waka.waka_ek_set <> CASE WHEN ISNULL(wesa_mem.wesa_ekset) THEN 0 ELSE 1 END";

            _SqlSelectBildnamenListe =
                @"
SELECT distinct waka.waka_bildname, wkat.wkat_gln, wkat_format  
  FROM wkat 
 INNER JOIN waka ON waka_key_wkat = wkat_key_wkat 
";
            // Links the component EANs in wadp through wagr_ean, not wagr_ean_bereinigt, to waka
            // rows of the same catalog as the display.
            _SqlHoleDisplaykomponentenFuerKeyWakaUndKeyWaka =
                @"
SELECT waka.*
 FROM dbo.wadp
 JOIN dbo.wagr ON wagr_ean = wadp_ean_komponente
 JOIN dbo.wart ON wart_key_wart = wagr_key_wart
 JOIN dbo.waka ON waka_key_wart = wart_key_wart 
              AND waka_key_wkat = wadp_key_wkat
 WHERE wadp_key_wkat = @WadpKeyWkat 
   AND wadp_key_waka = @WadpKeyWaka
";
        }



        public IList<Waka> HoleBildnamenListe(ServerParameter parameter, IList<Filterkriterium> filterkriterien) {

            return _HoleAlleFuerFilter(parameter, filterkriterien, _SqlSelectBildnamenListe);
        }


        /// <summary>
        /// Reads the two wkat columns that _SqlSelectBildnamenListe adds; note that wkat_format is
        /// stored in WkatErsteller.
        /// </summary>
        protected override Waka _AktualisiereDatenobjektAus(IDataRecord datensatz, Waka element) {

            element.WkatGlnLieferant = _ErmittleWert<String>(datensatz, "wkat_gln");
            element.WkatErsteller = _ErmittleWert<string>(datensatz, "wkat_format");
            return element;
        }

        /// <summary>
        /// The EAN is passed through EntferneFuehrendeNullen before it is bound and compared with
        /// wagr_ean_bereinigt.
        /// </summary>
        public IList<Waka> HoleKatalogartikelFuer(ServerParameter serverParameter, Int32 keyWkat, String ean) {
            var parameter = new[] { Abfragen.ErzeugeParameter("@WakaKeyWkat", keyWkat)
                                  , Abfragen.ErzeugeParameter("@WagrEan", ean.EntferneFuehrendeNullen()) };


			return _FuehreSqlStatementAus(serverParameter, parameter, _SqlFuerHoleKatalogartikelFuer);

        }


        public IList<Waka> HoleKatalogartikelFuer(ServerParameter serverParameter, int keyWkat, int keyWart) {

            var parameter = new[] { Abfragen.ErzeugeParameter("@WakaKeyWkat", keyWkat)
                                  , Abfragen.ErzeugeParameter("@WakaKeyWart", keyWart) };


            return _FuehreSqlStatementAus(serverParameter, parameter, _SqlFuerHoleKatalogartikelFuerKeyWakaUndKeyWart);
        }

        /// <summary>
        /// The order matters: wesa_mem has to be filled before the UPDATE that joins it, and a
        /// failure there skips the UPDATE. Returns AktuelleFehlermeldungen on failure, otherwise a
        /// newly created FehlerObjekt.
        /// </summary>
        public FehlerObjekt AktualisiereAlleEkSetWerte(ServerParameter serverParameter) {
            _PruefeServerParameter(serverParameter);
            _PruefDbVerbindung();
            _ErstelleWesaInSpeicherKopiererWennNoetig();
            // Cleared so the returned messages come only from this run.
            AktuelleFehlermeldungen = null;

            if (_IstdasWesaInSpeicherKopierenFehlgeschlagen()) {
                return AktuelleFehlermeldungen;
            }

            if (_IstDasAktualisierenDerEkSetWertFehlgeschlagen()) {
                return AktuelleFehlermeldungen;
            }

            return new FehlerObjekt();
        }

        /// <summary>
        /// Throws before any work is done when the connection type is MsSqlServer.
        /// </summary>
        private static void _PruefDbVerbindung() {
            if (Anwendungsdaten.DbVerbindung == DatenbankVerbindung.MsSqlServer) {
                throw new InvalidDataException("Zusätzliche Statements sind nur für MySql definiert im WakaMapper!");
            }
        }

        private void _ErstelleWesaInSpeicherKopiererWennNoetig() {
            if (WesaInSpeicher == null) {
                WesaInSpeicher = new WesaInSpeicherKopierer();
            }
        }

        private Boolean _IstdasWesaInSpeicherKopierenFehlgeschlagen() {
            FehlerObjekt fehlerobjekt = WesaInSpeicher.ErstelleUndKopiereWesaMem(_ServerParameter);
            // A null or empty message list counts as success.
            if (fehlerobjekt.Fehlermeldungen == null || fehlerobjekt.Fehlermeldungen.Count == 0) {
                return false;
            }

            _ErweitereAktuelleFehlermeldungenUm(fehlerobjekt.ToString());
            return true;
        }

        private Boolean _IstDasAktualisierenDerEkSetWertFehlgeschlagen() {
            IDataParameter[] parameterliste=null;
            try {
                // The statement has no placeholders, so no parameter list is passed.
                Abfragen.FuehreStatementAus(_ServerParameter, _SqlAktualisiereWakaEkSet, parameterliste, CommandType.Text);
            }
            catch (Exception exception) {
                // Logs the exception, then appends its message to the current error messages
                // instead of rethrowing.
                LogSchreiber.SchreibeException(exception, _ServerParameter.UserId, "IPOS");
                _ErweitereAktuelleFehlermeldungenUm("Fehler beim Aktualisieren der EkSet-Spalte in der Waka." + exception.Message);
                return true;
            }

            return false;
        }

        public override void Speichere(ServerParameter serverParameter, Waka element) {
            _SetzeEditdat(element);
            base.Speichere(serverParameter, element);
        }

        public override void SpeichereListe(ServerParameter serverParameter, IList<Waka> elemente) {
            // A null list skips the stamping but is still handed to the base save unchanged.
            if (elemente != null) {
                foreach (var waka in elemente) {
                    _SetzeEditdat(waka);
                }
            }

            base.SpeichereListe(serverParameter, elemente);

        }

        /// <summary>
        /// Only elements in status Neu or Geaendert get the current local time. The status is saved
        /// and written back so that stamping the date leaves it exactly as it was.
        /// </summary>
        private void _SetzeEditdat(Waka element) {
            if (element.Status != ElementStatus.Neu && element.Status != ElementStatus.Geaendert){
                return;
            }

            ElementStatus bewahrterStatus=element.Status;
            element.waka_editdat = DateTime.Now;
            element.Status = bewahrterStatus;
        }

        public IList<Waka> HoleDisplaykomponentenFuer(ServerParameter serverParameter, int keyWkat, int keyWaka) {

            var parameter = new[] { Abfragen.ErzeugeParameter("@WadpKeyWkat", keyWkat)
                                  , Abfragen.ErzeugeParameter("@WadpKeyWaka", keyWaka) };


            return _FuehreSqlStatementAus(serverParameter, parameter, _SqlHoleDisplaykomponentenFuerKeyWakaUndKeyWaka);
        }
    }
}
