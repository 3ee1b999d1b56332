/*
 * Loads the one Wksk record that matches three keys and an assortment EAN, using the mapper
 * inherited from ImplementationenBasis. If none exists, it returns an unsaved placeholder instead.
 * The three constructors differ only in where the mapper comes from: DatenMapperFabrik, or the
 * caller, optionally with a session factory. The EAN is compared in its EntferneFuehrendeNullen
 * form in both the filter and the placeholder. So EANs that differ only in what that method
 * removes find the same record.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
public class WkskImplementation : ImplementationenBasis<Wksk, IWkskMapper>, IWkskService
{
public WkskImplementation() : base( DatenMapperFabrik.Erzeuge<IWkskMapper>() )
{
}


public WkskImplementation( IWkskMapper mapper ) : base( mapper )
{
}


public WkskImplementation( IWkskMapper mapper, IDbSessionFactory sessionFactory ) : base( mapper, sessionFactory )
{
}


public Wksk HoleSortimentFuer( ServerParameter parameter, int keyWkat, int keyWart, int keyWaka, string sortimentEan )
{
var wksk = Mapper.HoleAlleFuerFilter( parameter, _ErstelleFilterFuer( keyWkat, keyWart, keyWaka, sortimentEan ) );

// A null or empty result yields a new Wksk marked ElementStatus.Neu, carrying the requested keys
// and both EAN forms. Nothing is written here, so saving it is up to the caller.
if( wksk == null || wksk.Count == 0 )
{
return new Wksk()
{
  Status = ElementStatus.Neu,
  wksk_key_wkat = keyWkat,
  wksk_key_wart = keyWart,
  wksk_key_waka = keyWaka,
  wksk_ean = sortimentEan,
  wksk_ean_bereinigt = sortimentEan.EntferneFuehrendeNullen()
};
}

// When there are several matches, only the first one the mapper returned is used.
return wksk[0];
}


/// <summary>
/// All four criteria are joined with Und and test for equality. The EAN criterion targets the
/// cleaned column wksk_ean_bereinigt, not wksk_ean.
/// </summary>
private IList<Filterkriterium> _ErstelleFilterFuer( int keyWkat, int keyWart, int keyWaka, string sortimentEan )
{
return new List<Filterkriterium>()
{
  new Filterkriterium() { Filtertyp = Filtertyp.Und, Tabellenfeld = "wksk_key_wart", Operator = Operator.Gleich, Wert = keyWart },
  new Filterkriterium() { Filtertyp = Filtertyp.Und, Tabellenfeld = "wksk_key_wkat", Operator = Operator.Gleich, Wert = keyWkat },
  new Filterkriterium() { Filtertyp = Filtertyp.Und, Tabellenfeld = "wksk_key_waka", Operator = Operator.Gleich, Wert = keyWaka },
  new Filterkriterium() { Filtertyp = Filtertyp.Und, Tabellenfeld = "wksk_ean_bereinigt", Operator = Operator.Gleich, Wert = sortimentEan.EntferneFuehrendeNullen() },
};

}
}
}
