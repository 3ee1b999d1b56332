/*
 * Returns Sfia records for the period since the given last run. Unlike its siblings, it does not
 * extend the generic data mapper.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface ISfiaMapper
    {
        IList<Sfia> HoleSchaufensterArtikelImportSeit(ServerParameter parameter, DateTime letzteAusfuehrung);
    }
}
