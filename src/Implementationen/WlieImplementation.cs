/*
 * Service for Wlie records that forwards supplier searches and ECC retrieval queries to the
 * IWlieMapper inherited from ImplementationenBasis. The two filter-based queries take no
 * ServerParameter from the caller. The two ECC queries pass the caller's parameter, and for one of
 * them the country, straight through.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using GlobaleDefinitionen;

namespace Implementationen
{
public class WlieImplementation : ImplementationenBasis<Wlie, IWlieMapper>, IWlieService
{
public WlieImplementation() : base(DatenMapperFabrik.Erzeuge<IWlieMapper>())
{
}


public WlieImplementation(IWlieMapper mapper)
: base(mapper)
{
}


public WlieImplementation(IWlieMapper mapper, IDbSessionFactory sessionFactory)
: base(mapper, sessionFactory)
{
}


public IList<Wlie> HoleLieferantenSuchListe(IList<Filterkriterium> filterkriterien, string maxErgebnismenge)
{
// Both filter-based queries build a default ServerParameter, so no values from the caller's
// parameter reach the mapper. maxErgebnismenge is passed on unchanged as a string.
ServerParameter parameter = new ServerParameter();

return Mapper.HoleLieferantenSuchListe(parameter, filterkriterien, maxErgebnismenge);
}


public IList<Wlie> HoleAlleFuer(IList<Filterkriterium> filterkriterien)
{
ServerParameter parameter = new ServerParameter();

return Mapper.HoleAlleFuerFilter(parameter, filterkriterien);
}

public IList<Wlie> HoleLieferantenFuerEccAbruf(ServerParameter serverParameter, string land)
{
	return Mapper.HoleLieferantenFuerEccAbruf(serverParameter, land);
}

public IList<Wlie> HoleAlleLieferantenFuerEccAbruf(ServerParameter serverParameter)
{
	return Mapper.HoleAlleLieferantenFuerEccAbruf(serverParameter);
}
}
}
