/*
 * Transfers the positions of a Pricat assortment into the Wksp positions of a WsSortiment. After
 * validating and storing the inputs, Wandle runs a fixed sequence. It ensures the position list
 * exists, rejects missing quantities, and fills prices if any are zero. It then matches each
 * Pricat position to a Wksp by EAN, creating and appending one where there is no match, and copies
 * price, currency and quantity onto it. Distributing prices also modifies the Pricat positions
 * themselves. All changes stay in memory on the passed objects.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen.EDI.Edifact;

namespace ElvoNex.Implementationen.WebService
{
public class WkspWandler : Edifact.WebService.IWkspWandler
{
/// <summary>
/// Injected so that price distribution can be replaced; the parameterless constructor uses
/// PreisVerteilerFuerSortiment&lt;Prsp&gt;.
/// </summary>
private readonly IPreisVerteilerFuerSortiment<Prsp> _PreisVerteilerFuerSortiment;
private PricatSortPosition _Sortiment;
private WsSortiment _WsSortiment;


public WkspWandler() : this( new PreisVerteilerFuerSortiment<Prsp>() )
{
}


public WkspWandler( IPreisVerteilerFuerSortiment<Prsp> preisVerteilerFuerSortiment )
{
_PreisVerteilerFuerSortiment = preisVerteilerFuerSortiment;
}


public void Wandle( ServerParameter parameter, PricatSortPosition sortiment, WsSortiment wsSortiment )
{
if( !_PruefenUndSpeicheParameter( sortiment, wsSortiment ) )
{
return;
}

_UebernehmeDiePositionen();
}


private bool _PruefenUndSpeicheParameter( PricatSortPosition sortiment, WsSortiment wsSportiment )
{
if( sortiment == null || sortiment.Sortiment == null )
{
LogSchreiber.SchreibeLogEintrag( LogLevel.Fehler, "Pricat Sortiment nicht vorhanden.", "", "PricatSortPosition" );
return false;
}

if( wsSportiment == null )
{
LogSchreiber.SchreibeLogEintrag( LogLevel.Fehler, "Webservice Sortiment nicht vorhanden.", "", "WsSortiment" );
return false;
}

_Sortiment = sortiment;
_WsSortiment = wsSportiment;

return true;
}


private void _UebernehmeDiePositionen()
{
_ErstelleNeuePositionen();
// Throws instead of logging and returning, so one position with a quantity of zero or less stops
// the whole conversion and reaches Wandle's caller. This happens before any Wksp is created or
// changed.
_PruefeMengenInPosition();
_AktualisierePreise();
_AktualisierePositionen();
}


private void _AktualisierePreise()
{
// A single zero price causes every position to be repriced from the header total, including
// positions that already had a price. An empty position list never triggers this.
if( _Sortiment.Positionen.Any( pos => pos.prsp_ek_brutto == 0 ) )
{
  _AktualisierePreiseInPositionen();
}
}


private void _PruefeMengenInPosition()
{
// All is true on an empty list, so an assortment without positions passes this check.
if( _Sortiment.Positionen.All( pos => pos.prsp_menge > 0 ) )
{
 return;
}

string meldung = string.Format( "Mengen in Positionen fehlen: Pricatsort {0} Sortiment {1}.", _Sortiment.Sortiment.prss_key_prsk, _Sortiment.Sortiment.prss_key_prss );
LogSchreiber.SchreibeLogEintrag( LogLevel.Fehler, meldung, "", "PricatSortPosition" );
throw new InvalidDataException( meldung );
}


private void _AktualisierePreiseInPositionen()
{
// The distributor receives the header gross total, the total quantity converted to int, and the
// positions. Its result must hold an entry for every position key, because it is read by
// prsp_key_prsp below.
var einzelPreise = _PreisVerteilerFuerSortiment.BerechneEinzelPreise( _Sortiment.Sortiment.prss_ek_brutto_gesamt, (int)_Sortiment.Sortiment.prss_gesamtmenge, _Sortiment.Positionen );

foreach( var position in _Sortiment.Positionen )
{
position.prsp_ek_brutto = einzelPreise[position.prsp_key_prsp];
}
}


private void _AktualisierePositionen()
{
foreach( var prsp in _Sortiment.Positionen )
{
// Matching compares both EANs after EntferneFuehrendeNullen. New positions are appended to the
// list being searched. So two Pricat positions with the same cleaned EAN end up on one Wksp, and
// the later one's values win.
var wksp = _WsSortiment.Positionen.FirstOrDefault( x => x.wksp_ean.EntferneFuehrendeNullen() == prsp.prsp_ean_position.EntferneFuehrendeNullen() );
if( wksp == null )
{
  wksp = _ErstelleNeuePosition( prsp );
}

_AktualisierePosition( wksp, prsp );
}
}


private void _AktualisierePosition( Wksp wksp, Prsp prsp )
{
wksp.wksp_ek_brutto = prsp.prsp_ek_brutto;
wksp.wksp_ek_waer = prsp.prsp_ek_waer;
wksp.wksp_menge = prsp.prsp_menge;
// A position created in this run stays Neu, and any other status becomes Geaendert.
wksp.Status = wksp.Status == ElementStatus.Neu ? wksp.Status : ElementStatus.Geaendert ;
}


private Wksp _ErstelleNeuePosition( Prsp prsp )
{
// The header keys come from _WsSortiment.Sortiment, so that record must be set before this runs.
Wksp wksp = new Wksp()
{
wksp_key_wkat = _WsSortiment.Sortiment.wksk_key_wkat,
wksp_key_wart = _WsSortiment.Sortiment.wksk_key_wart,
wksp_key_waka = _WsSortiment.Sortiment.wksk_key_waka,
wksp_key_wksk = _WsSortiment.Sortiment.wksk_key_wksk,
wksp_ean = prsp.prsp_ean_position,
Status = ElementStatus.Neu
};

_WsSortiment.Positionen.Add( wksp );
return wksp;
}


private void _ErstelleNeuePositionen()
{
if( _WsSortiment.Positionen == null )
{
_WsSortiment.Positionen = new List<Wksp>();
}
}
}
}
