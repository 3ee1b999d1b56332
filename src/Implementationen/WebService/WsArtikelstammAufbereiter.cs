/*
 * Processes every catalog that the Prik service reports as active, one after another, into the
 * web-service article master. For each catalog, a fresh FehlerObjekt collects messages while four
 * steps run in order: load assortments, update the catalog's article data, update permissions, and
 * take over the assortments. Each step runs only if no error has been collected so far. Any errors
 * left at the end are logged with the catalog's file name and number, and the loop then moves on
 * to the next catalog.
 */
using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.WebService;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
public class WsArtikelstammAufbereiter
{
/// <summary>
/// Set by _PruefeParameter at the start of AktualisiereArtikelstamm and shared by all steps; a null
/// parameter throws before any catalog is fetched.
/// </summary>
private ServerParameter _Parameter;
private readonly IPrikService _PrikService;
private readonly ElvoNex.Implementationen.Edifact.WebService.IWsKatalogAufbereiter _WsKatalogAufbereiter;
private readonly IWsSortimentAufbereiter _WsSortimentAufbereiter;
private readonly global::GlobaleDefinitionen.IWberService _WberService;
private FehlerObjekt _Fehler;


public WsArtikelstammAufbereiter() : this(new PrikImplementation(), new WsKatalogAufbereiter(), new WsSortimentAufbereiter(), new WberImplementation())
{
}


public WsArtikelstammAufbereiter( IPrikService prikService, IWsKatalogAufbereiter wsKatalogAufbereiter, IWsSortimentAufbereiter wsSortimentAufbereiter, IWberService wberService )
{
_PrikService = prikService;
_WsKatalogAufbereiter = wsKatalogAufbereiter;
_WsSortimentAufbereiter = wsSortimentAufbereiter;
_WberService = wberService;
}


public void AktualisiereArtikelstamm( ServerParameter parameter )
{
_PruefeParameter( parameter );
Prik katalog = _HoleErstenAktivenKatalog();

// The first active catalog is fetched again after each pass, and the loop ends only when the
// service returns null. It therefore terminates only if a processed catalog is no longer returned,
// whether or not it produced errors.
while( katalog != null )
{
_AktualisiereArtikelstammFuer( katalog );
katalog = _HoleErstenAktivenKatalog();
}
}


private void _AktualisiereArtikelstammFuer( Prik katalog )
{
// Reset for each catalog, so messages from one catalog neither block nor appear in the next.
_Fehler = new FehlerObjekt();

_LadeSortimente( katalog );

if( !_Fehler.HatFehler() )
{
 _UebernehmeKatalog( katalog );
}

if( !_Fehler.HatFehler() )
{
 _UebernehmeKatalogBerechtigung( katalog );
}

if( !_Fehler.HatFehler() )
{
 _UebernehmeSortimenteFuer();
}

if( !_Fehler.HatFehler() )
{
 return;
}

string meldung = string.Format( "Dateiname: {0}, Katalognummer: {1}, Meldungen: {2}", katalog.prik_dateiname, katalog.prik_katalognr, _Fehler );	
LogSchreiber.SchreibeLogEintrag( LogLevel.Fehler, meldung, _Parameter.UserId, "WsArtikelstamm" );
}


private void _UebernehmeKatalogBerechtigung(Prik katalog)
{
if (_Fehler == null)
{
 _Fehler = new FehlerObjekt();
}

_Fehler.AddRange( _WberService.AktualisiereBerechtigungen(_Parameter, katalog) );
}


private void _LadeSortimente( Prik katalog )
{
_Fehler.AddRange( _WsSortimentAufbereiter.LadeSortimente( _Parameter, katalog ) );
}


private Prik _HoleErstenAktivenKatalog()
{
return _PrikService.HoleErstenAktivenKatalogFuerBearbeitung( _Parameter );
}


private void _UebernehmeKatalog( Prik katalog )
{
_Fehler.AddRange( _WsKatalogAufbereiter.AktualisiereArtikelstamm( _Parameter, katalog ) );
}


private void _UebernehmeSortimenteFuer()
{
// Reads the WsKatalog that _WsKatalogAufbereiter holds after _UebernehmeKatalog, so this step must
// come after that one.
_Fehler.AddRange( _WsSortimentAufbereiter.UebernehmeSortiment( _WsKatalogAufbereiter.WsKatalog ) );
}


private void _PruefeParameter( ServerParameter parameter )
{
if( parameter == null )
{
 throw new ArgumentNullException( "parameter" );
}

_Parameter = parameter;
}
}
}
