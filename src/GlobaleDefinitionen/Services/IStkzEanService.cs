/*
 * WCF service contract whose base operations work on StkzEanAbbildung, while
 * HoleNeueSortimentskennzeichen returns plain StkzEan pairs for a given letzterAbruf time.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.GlobaleDefinitionen.WebService.Abbildungen;
using GlobaleDefinitionen.WebService;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IStkzEanService : IServiceBasis<StkzEanAbbildung>
    {
        [OperationContract]
        IList<StkzEan> HoleNeueSortimentskennzeichen(ServerParameter serverParameter, DateTime letzterAbruf);
    }
}
