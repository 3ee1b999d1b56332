/*
 * Extends the Wgrp data mapper with a lookup of all groups for one customer GLN.
 */
using ElvoNex.Backend.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IWgrpMapper : IDatenMapper<Wgrp>
    {
        IList<Wgrp> HoleAlleGruppenFuer(ServerParameter parameter, string kundeGln);
    }
}
