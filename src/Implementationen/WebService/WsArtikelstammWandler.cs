/*
 * Converts one Pricat article into a WsKatalogArtikelstamm by passing it to a list of IWandler
 * converters in turn. Wandle validates the inputs, stores them in fields and creates a new
 * FehlerObjekt. It then runs each converter with the same three arguments and returns the error
 * object. Invalid inputs throw, while exceptions from the converters are caught and returned as
 * messages.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
public class WsArtikelstammWandler : Edifact.WebService.IWsArtikelstammWandler
{
private readonly IList<IWandler> _Wandler;
private FehlerObjekt _Fehler;
private ServerParameter _Parameter;
private Pricat _Artikel;
private WsKatalogArtikelstamm _WsKatalogArtikelstamm;


public WsArtikelstammWandler()
{
// The default converters run in this list order. All of them write into the same
// WsKatalogArtikelstamm, so later ones see what earlier ones wrote.
_Wandler = new List<IWandler>()
{
new WartWandler(),
new WaltWandler(),
new WakaWandler(),
new WagrWandler(),
new WkprWandler(),
new Implementationen.WsArtikelstamm.WarmWandler(),
new WadpWandler()
};
}


public WsArtikelstammWandler( IList<IWandler> wandler )
{
_Wandler = wandler;
}


public FehlerObjekt Wandle( ServerParameter parameter, Pricat artikel, WsKatalogArtikelstamm wsKatalogArtikelstamm )
{
_PruefeUndSpeichereParameter( parameter, artikel, wsKatalogArtikelstamm );
_Wandle();

return _Fehler;
}


private void _PruefeUndSpeichereParameter( ServerParameter parameter, Pricat artikel, WsKatalogArtikelstamm wsKatalogArtikelstamm )
{
if( parameter == null )
{
throw new ArgumentNullException( "parameter" );
}

// A Pricat with no positions or without Details is rejected with ArgumentException before any
// converter runs.
if( artikel == null || artikel.Positionen == null || artikel.Positionen.Count == 0 || artikel.Details == null )
{
throw new ArgumentException( "artikel" );
}

if( wsKatalogArtikelstamm == null )
{
throw new ArgumentNullException( "wsKatalogArtikelstamm" );
}

_Parameter = parameter;
_Artikel = artikel;
_WsKatalogArtikelstamm = wsKatalogArtikelstamm;
}


private void _Wandle()
{
_InitialisiereFehlerObjekt();

try
{
// The first converter that throws ends the loop and the remaining ones are skipped. The exception
// text becomes the only entry in the returned FehlerObjekt.
_FordereAlleWandlerZumWandlenAuf();
}
catch( Exception ex )
{
_Fehler.Add( ex.ToString() );
}
}


private void _InitialisiereFehlerObjekt()
{
_Fehler = new FehlerObjekt();
}


private void _FordereAlleWandlerZumWandlenAuf()
{
foreach( var wandler in _Wandler )
{
wandler.Wandle( _Parameter, _Artikel, _WsKatalogArtikelstamm );
}
}
}
}
