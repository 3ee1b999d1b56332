/*
 * Imports long-text CSV rows as Waob records in four steps that share state through fields. The
 * converter first turns the rows into Waob objects, and all stored records are loaded. Each new
 * record is matched to a stored one by waob_selviro_artnr and kept only if it is new or changed.
 * The kept list is then saved in one call. Errors from each step are gathered in _Fehler, and
 * conversion errors end the run before anything is loaded or saved.
 */
namespace ElvoNex.Implementationen.WebService.Implementationen.Selviro
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ElvoNex.Implementationen.WebService.CsvImport;
    using global::GlobaleDefinitionen;

    /// <summary>
    /// Turns long-text rows into Waob records and saves only those that are new or whose base-data
    /// text or warning text differs from the stored record with the same waob_selviro_artnr.
    /// </summary>
    public class CsvWaobZeilenSpeicherer : ICsvWaobZeilenSpeicherer
    {
        private readonly IWaobService _WaobImplemetation;

        private readonly ICsvLangtextZeilenWandler _ZeilenWandler;

        /// <summary>
        /// Set by _PruefeParameter and read by _HoleWaob and _Speichere, so validation has to run
        /// first.
        /// </summary>
        private ServerParameter _ServerParameter;

        private IList<Waob> _Langtextliste;

        private IList<Waob> _Waobliste;

        private IList<Waob> _Waobspeicherliste;

        private FehlerObjekt _Fehler;

        /// <summary>
        /// Wires the default service and converter; the second constructor lets both be passed in.
        /// </summary>
        public CsvWaobZeilenSpeicherer()
            : this(new WaobImplementation(), new CsvLangtextZeilenWandler())
        {
        }

        public CsvWaobZeilenSpeicherer(IWaobService waobImplemetation, ICsvLangtextZeilenWandler zeilenWandler)
        {
            this._WaobImplemetation = waobImplemetation;
            this._ZeilenWandler = zeilenWandler;
        }

        public FehlerObjekt Speichere(ServerParameter serverParameter, IList<CsvLangtextZeile> liste)
        {
            this._PruefeParameter(serverParameter, liste);
            this._Fehler = new FehlerObjekt();

            try
            {
                this._WandleAus(liste);
                if (this._Fehler.HatFehler())
                {
                    return this._Fehler;
                }

                this._HoleWaob();
                this._PruefeObNeuOderGeaendert();
                this._Speichere();
            }
            catch (Exception ex)
            {
                // An exception here returns a fresh error object, so messages gathered in _Fehler
                // up to that point are not part of the result.
                return new FehlerObjekt(ex.Message);
            }

            return this._Fehler;
        }

        private void _Speichere()
        {
            try
            {
                // The service is not called when no record is new or changed.
                if (!this._Waobspeicherliste.Any())
                {
                    return;
                }

                var fehler = this._WaobImplemetation.SpeichereListe(this._ServerParameter, this._Waobspeicherliste);
                if (fehler.HatFehler())
                {
                    this._Fehler.AddRange(fehler);
                }
            }
            catch (Exception ex)
            {
                this._Fehler.Add(ex.Message, null);
            }
        }

        private void _WandleAus(IList<CsvLangtextZeile> liste)
        {
            this._Langtextliste = this._ZeilenWandler.WandleAus(liste);
            if (this._ZeilenWandler.Fehler.HatFehler())
            {
                this._Fehler.AddRange(this._ZeilenWandler.Fehler);
            }
        }

        private void _PruefeObNeuOderGeaendert()
        {
            this._Waobspeicherliste = new List<Waob>();
            foreach (var waob in this._Langtextliste)
            {
                // The first stored record with the same article number decides the status; with no
                // match the record counts as new.
                var gespeichert = this._Waobliste.FirstOrDefault(x => x.waob_selviro_artnr == waob.waob_selviro_artnr);
                waob.Status = gespeichert == null ? ElementStatus.Neu : ElementStatus.Bestehend;
                // A new record always counts as changed and is saved.
                if (!this._Datensatzunveraendert(waob, gespeichert))
                {
                    this._Waobspeicherliste.Add(waob);
                }
            }
        }

        private bool _Datensatzunveraendert(Waob waob, Waob gespeichert)
        {
            // Status is checked first, so gespeichert is only read when a match was found and is
            // not null at that point; both texts are compared with ==.
            return waob.Status == ElementStatus.Bestehend
                   && waob.waob_grunddatentext == gespeichert.waob_grunddatentext
                   && waob.waob_warnhinweise == gespeichert.waob_warnhinweise;
        }

        private void _HoleWaob()
        {
            this._Waobliste = new List<Waob>();
            try
            {
                // If loading throws, the error is recorded and the stored list stays empty, so
                // every row is then treated as new.
                var liste = this._WaobImplemetation.HoleAlle(this._ServerParameter);
                if (liste.Any())
                {
                    this._Waobliste = liste.ToList();
                }
            }
            catch (Exception ex)
            {
                this._Fehler.Add(ex.Message, null);
            }
        }

        private void _PruefeParameter(ServerParameter serverParameter, IList<CsvLangtextZeile> liste)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }

            // An empty list is rejected like a null one, with ArgumentNullException.
            if (liste == null || !liste.Any())
            {
                throw new ArgumentNullException("liste");
            }

            this._ServerParameter = serverParameter;
        }
    }
}
