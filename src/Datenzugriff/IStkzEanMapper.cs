/*
 * Extends the data mapper for StkzEanAbbildung with a query for new assortment codes since the
 * given last fetch time.
 */
using ElvoNex.GlobaleDefinitionen.WebService.Abbildungen;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IStkzEanMapper : IDatenMapper<StkzEanAbbildung>
    {
        IList<StkzEanAbbildung> HoleNeueSortimentskennzeichen(ServerParameter serverParameter, DateTime letzterAbruf);
    }
}
