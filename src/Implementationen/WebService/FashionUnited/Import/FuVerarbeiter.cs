/*
 * Turns the ordered segments of one file into price catalogs and saves them. ENV is remembered.
 * Each KOP first writes the collected validity dates into the previous catalog, then starts a new
 * catalog whose header comes from the last ENV and this KOP. Each LIN adds a position to the
 * current catalog and widens the earliest valid-from and latest delivery-end dates. After the last
 * segment the dates go into the final catalog, and all catalogs are saved in order. Per-run state
 * lives in fields, so overlapping Verarbeite calls on one instance would share it.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Implementationen.Edifact;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService.FashionUnited.Import
{
    public class FuVerarbeiter : IFuVerarbeiter
    {
        private readonly IPricatService _PricatImplementation;
        private readonly IPrikErzeuger _PrikErzeuger;
        private readonly IPripErzeuger _PripErzeuger;
        private string _Dateiname;
        private EnvSegment _EnvSegment;
        private KopSegment _KopSegment;
        private DateTime _MaxGueltigBis;
        /// <summary>
        /// MaxValue marks the minimum as not yet set. _MaxGueltigBis starts at its default
        /// MinValue, which marks it as not set.
        /// </summary>
        private DateTime _MinGueltigVon = DateTime.MaxValue;
        private global::GlobaleDefinitionen.Pricat _Katalog;
        private IList<global::GlobaleDefinitionen.Pricat> _Kataloge;
        private ServerParameter _ServerParameter;

        public FuVerarbeiter()
            : this(new PricatImplementation(), new PrikErzeuger(), new PripErzeuger())
        {
        }

        public FuVerarbeiter(IPricatService pricatImplementation, IPrikErzeuger prikErzeuger, IPripErzeuger pripErzeuger)
        {
            _PricatImplementation = pricatImplementation;
            _PrikErzeuger = prikErzeuger;
            _PripErzeuger = pripErzeuger;
        }


        /// <summary>
        ///     Zerlegt das übergebene PricatArray in einzelne Segmente und erzeugt aus diesen&#xD;
        ///     dann die Richtigen Objekte.&#xD;
        ///     Anschließend werden alle übergebenen Kataloge der Reihenfolge nach gespeichert.
        /// </summary>
        /// <param name="parameter"> Die ServerParameter, die an jede datenbankwirksame Methode darin abgelegt werden müssen, falls eine Aktion druchgeführt werden soll. </param>
        /// <param name="segmente"></param>
        /// <param name="dateiname"></param>
        public void Verarbeite(ServerParameter parameter, object[] segmente, string dateiname)
        {
            // A fresh list is created per call, but _EnvSegment and _KopSegment keep values from
            // an earlier call until a new segment overwrites them.
            _Kataloge = new List<global::GlobaleDefinitionen.Pricat>();
            _ServerParameter = parameter;
            _Dateiname = dateiname;
            // Any exception here leaves every catalog unsaved, because saving only starts
            // afterwards.
            _VerarbeiteSegmente(segmente);
            _SpeichereKataloge();
        }

        private void _VerarbeiteSegmente(IEnumerable<object> segmente)
        {
            foreach (var segment in segmente)
            {
                _VerarbeiteSegment(segment);
            }
            // Writes the dates of the last catalog, since no further KOP follows to trigger it.
            // With no LIN lines neither date counts as set, so _Katalog is not touched.
            _ErgaenzeKopfWerte();
        }

        private void _VerarbeiteSegment(object segment)
        {
            // Any id other than ENV, KOP or LIN throws. A record that does not implement ISegment
            // fails at the cast.
            switch (((ISegment)segment).ErmittleId())
            {
                case "ENV":
                    _VerarbeiteEnvSegment(segment as EnvSegment);
                    break;
                case "KOP":
                    // Must run before _Katalog is replaced, or the collected dates would land on
                    // the new catalog. On the first KOP nothing has been collected yet.
                    _ErgaenzeKopfWerte();
                    _VerarbeiteKopSegment(segment as KopSegment);
                    break;
                case "LIN":
                    _VerarbeiteLinSegment(segment as LinSegment);
                    break;
                default:
                    throw new Exception("Unbekanntes Segment");
            }
        }

        private void _VerarbeiteEnvSegment(EnvSegment envSegment)
        {
            _EnvSegment = envSegment;
        }

        private void _VerarbeiteKopSegment(KopSegment kopSegment)
        {
            _KopSegment = kopSegment;
            _ErzeugeEinenNeuenKatalogUndFuegeInDieListeEin();
        }

        private void _ErzeugeEinenNeuenKatalogUndFuegeInDieListeEin()
        {
            // The header uses the most recent ENV. If none has been seen, PrikErzeuger throws
            // ArgumentNullException.
            _Katalog = new global::GlobaleDefinitionen.Pricat { Positionen = new List<Prip>(), Kopf = _PrikErzeuger.Erzeuge(_EnvSegment, _KopSegment, _Dateiname), Details = new List<Prim>() };
            _Kataloge.Add(_Katalog);
        }

        private void _VerarbeiteLinSegment(LinSegment linSegment)
        {
            // The position goes into the catalog of the latest KOP. In a fresh instance, a LIN
            // before any KOP finds _Katalog null.
            _Katalog.Positionen.Add(_PripErzeuger.Erzeuge(_ServerParameter, linSegment, _KopSegment));
            _AktualisiereGueltigkeitsdatum(linSegment);
        }

        private void _AktualisiereGueltigkeitsdatum(LinSegment segment)
        {
            if (_HatDasSegmentDasKleinsteGueltigVonDatum(segment))
            {
                // A ValidFrom equal to MinValue is treated as missing and never becomes the
                // minimum.
                _MinGueltigVon = segment.ValidFrom;
            }
            if (_HatDasSegmentDasGroessteGueltigBisDatum(segment))
            {
                // Lines without DeliveryEnd leave the maximum unchanged.
                _MaxGueltigBis = segment.DeliveryEnd.Value;
            }
        }

        private bool _HatDasSegmentDasKleinsteGueltigVonDatum(LinSegment segment)
        {
            return segment.ValidFrom != DateTime.MinValue && segment.ValidFrom < _MinGueltigVon;
        }

        private bool _HatDasSegmentDasGroessteGueltigBisDatum(LinSegment segment)
        {
            return segment.DeliveryEnd.HasValue && segment.DeliveryEnd.Value > _MaxGueltigBis;
        }

        private void _SpeichereKataloge()
        {
            var fehler = new FehlerObjekt();
            foreach (var katalog in _Kataloge)
            {
                // The counter restarts for each catalog, so every catalog's positions are numbered
                // 1, 2, 3 and so on in list order.
                int lfdNr = 1;
                katalog.Kopf.prik_mandant = _ServerParameter.Mandant;
                katalog.Positionen.Each(prip => { prip.prip_key_prip = lfdNr++; prip.prip_mandant = _ServerParameter.Mandant; });
                // Errors that Speichere returns are collected and the loop continues. At the end
                // they are only logged, not thrown.
                fehler.AddRange(_PricatImplementation.Speichere(_ServerParameter, katalog));
            }

            if (fehler.HatFehler())
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, fehler.ToString(), _ServerParameter.UserId, "FuVerarbeiter", null);
            }
        }

        private void _ErgaenzeKopfWerte()
        {
            if (_WurdeDasKleinsteGueltigVonDatumGesetzt())
            {
                // If no LIN had a usable ValidFrom, the header keeps the value PrikErzeuger left
                // there.
                _Katalog.Kopf.prik_gueltig_von = _MinGueltigVon;
            }
            if (_WurdeDasGroessteGueltigBisDatumGesetzt())
            {
                // Valid-until is the latest DeliveryEnd plus six months; AddMonths clamps to month
                // end, so March 31 becomes September 30.
                _Katalog.Kopf.prik_gueltig_bis = _MaxGueltigBis.AddMonths(6);
            }
            // The reset keeps one catalog's dates from leaking into the next.
            _SetzeGueltigkeitswerteZurueck();
        }

        private bool _WurdeDasKleinsteGueltigVonDatumGesetzt()
        {
            return _MinGueltigVon < DateTime.MaxValue;
        }

        private bool _WurdeDasGroessteGueltigBisDatumGesetzt()
        {
            return _MaxGueltigBis > DateTime.MinValue;
        }

        private void _SetzeGueltigkeitswerteZurueck()
        {
            _MinGueltigVon = DateTime.MaxValue;
            _MaxGueltigBis = DateTime.MinValue;
        }
    }
}
