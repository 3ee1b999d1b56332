/*
 * Service for Wgrp records built on ImplementationenBasis, using either the default mapper or an
 * injected mapper and session factory. Its one extra operation passes the customer GLN straight to
 * the mapper to fetch all groups for it.
 */
namespace Implementationen
{
    using System.Collections.Generic;
    using System.ServiceModel;

    using ElvoNex.Datenzugriff;
    using ElvoNex.Datenzugriff.WebService;

    using global::GlobaleDefinitionen;

    public class WgrpImplementation : ImplementationenBasis<Wgrp, IWgrpMapper>, IWgrpService
    {
        #region Constructors and Destructors

        public WgrpImplementation()
            : base(new WgrpMapper())
        {
        }

        public WgrpImplementation(IWgrpMapper mapper)
            : base(mapper)
        {
        }

        public WgrpImplementation(IWgrpMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        #endregion

        /// <summary>
        /// Under WCF, ImpersonationOption.Allowed lets callers impersonate for this operation
        /// without requiring it.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Wgrp> HoleAlleGruppenFuer(ServerParameter parameter, string kundeGln)
        {
            return Mapper.HoleAlleGruppenFuer(parameter, kundeGln);
        }
    }
}
