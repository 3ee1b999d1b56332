using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWgrpService : IServiceBasis<Wgrp>
    {
        /// <summary>Die Warengruppen, die über wgzk einem Kunden (GLN) zugeordnet sind.</summary>
        [OperationContract]
        IList<Wgrp> HoleAlleGruppenFuer(ServerParameter parameter, string kundeGln);
    }
}
