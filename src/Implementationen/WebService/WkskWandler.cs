/*
 * Copies the header values of a Pricat assortment position onto the Wksk record held in a
 * WsSortiment. Wandle first validates both inputs; if either is incomplete, it logs an error and
 * returns without changing anything. Otherwise it stores the inputs in fields, which the later
 * private steps read. It then overwrites the EAN, quantity, price, currency and date fields of the
 * Wksk from the matching prss values. Nothing is persisted: the caller's WsSortiment object is
 * modified in place.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService
{
public class WkskWandler : Edifact.WebService.IWkskWandler
{
/// <summary>
/// Set by each Wandle call that passes validation. A call that fails validation leaves the previous
/// call's values here, so calls on one instance must not overlap.
/// </summary>
private PricatSortPosition _Sortiment;
private WsSortiment _WsSortiment;


public void Wandle( ServerParameter parameter, PricatSortPosition sortiment, WsSortiment wsSportiment )
{
if( !_PruefeUndSpeichereParameter( sortiment, wsSportiment ) )
{
return;
}

_ErstelleLeeresWebserviceSortiment();
_AktualisiereSortiment();
}


private void _ErstelleLeeresWebserviceSortiment()
{
if( _WsSortiment.Sortiment == null )
{
  _WsSortiment.Sortiment = new Wksk();
}
}


private void _AktualisiereSortiment()
{
// A record whose status is not Neu keeps its own EAN, and only a new record takes
// prss_ean_sortiment. The cleaned EAN is then recomputed from whatever wksk_ean ends up as.
_WsSortiment.Sortiment.wksk_ean = _WsSortiment.Sortiment.Status == ElementStatus.Neu ? _Sortiment.Sortiment.prss_ean_sortiment : _WsSortiment.Sortiment.wksk_ean; 
_WsSortiment.Sortiment.wksk_ean_bereinigt = _WsSortiment.Sortiment.wksk_ean.EntferneFuehrendeNullen();
// These fields are overwritten unconditionally, for new and existing records alike, even when the
// Pricat value is empty.
_WsSortiment.Sortiment.wksk_mindestbestellmenge = _Sortiment.Sortiment.prss_mindestbestellmenge;
_WsSortiment.Sortiment.wksk_gesamtmenge = _Sortiment.Gesamtmenge;
_WsSortiment.Sortiment.wksk_keine_nachlieferung_bei_teillieferung = _Sortiment.Sortiment.prss_keine_nachlieferung_bei_teillieferung;
_WsSortiment.Sortiment.wksk_bestellbar_von = _Sortiment.Sortiment.prss_bestellbar_von;
_WsSortiment.Sortiment.wksk_bestellbar_bis = _Sortiment.Sortiment.prss_bestellbar_bis;
_WsSortiment.Sortiment.wksk_ek_brutto_gesamt = _Sortiment.Sortiment.prss_ek_brutto_gesamt;
_WsSortiment.Sortiment.wksk_ek_waer = _Sortiment.Sortiment.prss_ek_waer;
_WsSortiment.Sortiment.wksk_anlagedatum = _Sortiment.Sortiment.prss_anlagedatum;
_WsSortiment.Sortiment.wksk_lieferbar_von = _Sortiment.Sortiment.prss_lieferbar_von;
_WsSortiment.Sortiment.wksk_lieferbar_bis = _Sortiment.Sortiment.prss_lieferbar_bis;


}


private bool _PruefeUndSpeichereParameter( PricatSortPosition sortiment, WsSortiment wsSportiment )
{
if( !_PruefeParameter( sortiment, wsSportiment ) )
{
return false;
}

_SpeichereParameter( sortiment, wsSportiment );
return true;
}


private static bool _PruefeParameter( PricatSortPosition sortiment, WsSortiment wsSportiment )
{
if( sortiment == null || sortiment.Sortiment == null )
{
LogSchreiber.SchreibeLogEintrag( LogLevel.Fehler, "Pricat Sortiment nicht vorhanden.", "", "WsArtikelstamm" );
return false;
}

// Positionen is required here too, although this class only touches the header record.
if( wsSportiment == null || wsSportiment.Sortiment == null || wsSportiment.Positionen == null )
{
LogSchreiber.SchreibeLogEintrag( LogLevel.Fehler, "Webservice Sortiment nicht vorhanden.", "", "WsArtikelstamm" );
return false;
}

return true;
}


private void _SpeichereParameter( PricatSortPosition sortiment, WsSortiment wsSportiment )
{
_Sortiment = sortiment;
_WsSortiment = wsSportiment;
}
}
}
