/*
 * Reads all Wksp position records belonging to one Wksk header, filtering on wksp_key_wksk through
 * the inherited mapper. The constructors offer three ways to supply the mapper: created by the
 * factory, passed in, or passed in with a session factory.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
public class WkspImplementation : ImplementationenBasis<Wksp, IWkspMapper>, IWkspService
{
public WkspImplementation() : base( DatenMapperFabrik.Erzeuge<IWkspMapper>() )
{
}


public WkspImplementation( IWkspMapper mapper ) : base( mapper )
{
}


public WkspImplementation( IWkspMapper mapper, IDbSessionFactory sessionFactory ) : base( mapper, sessionFactory )
{
}


public IList<Wksp> HolePositionenFuer( ServerParameter parameter, int keyWksk )
{
// Returns whatever list the mapper produces; an empty result gets no placeholder here.
return Mapper.HoleAlleFuerFilter( parameter, _ErstelleFilterFuer( keyWksk ) );
}


private IList<Filterkriterium> _ErstelleFilterFuer( int keyWksk )
{
return new List<Filterkriterium>()
{
 new Filterkriterium() { Filtertyp = Filtertyp.Und, Tabellenfeld = "wksp_key_wksk", Operator = Operator.Gleich, Wert = keyWksk }
};
}
}
}
