using System;
using System.Collections.Generic;
using System.Data;

using GlobaleDefinitionen;
using ElvoNex.GlobaleDefinitionen.WebService.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Stellt alle Methoden für die Arbeit mit abgeleiteten STKZ-EANs-Listen bereit.
    /// </summary>
    public class StkzEanMapper : DatenMapper<StkzEanAbbildung>, IStkzEanMapper
    {
        private String _SqlHoleNeueSortimentskennzeichen;

        /// <summary>
        /// Initialisiert die von der jeweiligen Ableitung der <see cref="DatenMapper{TDatenObjekt}"/>-Klasse abhängigen SQL-Statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Each article yields at most one row: the correlated subquery keeps only the wagr row
            // with the smallest wagr_pos_ref for that article, and articles without any wagr row
            // drop out because of the inner join.
            _SqlHoleNeueSortimentskennzeichen = "\r\nSELECT wart.wart_sortimentskennzeichen, W1.wagr_ean_bereinigt FROM dbo.wart"
                                                + "\r\nINNER JOIN dbo.wagr W1 ON W1.wagr_key_wart = wart.wart_key_wart"
                                                + "\r\n                      AND W1.wagr_pos_ref = (SELECT MIN(W2.wagr_pos_ref) FROM dbo.wagr W2"
                                                + "\r\n                                             WHERE W2.wagr_key_wart = W1.wagr_key_wart)"
                                                + "\r\nWHERE wart.wart_editdat_sortimentskennzeichen > @LetzterAbruf";
        }

        /// <summary>
        /// Prüft, ob das übergebene Element über die relevanten Schlüsselfelder verfügt.
        /// </summary>
        protected override void _PruefeSchluesselFelder(StkzEanAbbildung element)
        {
        }

        /// <summary>
        /// Erzeugt aus dem übergebenen Datensatz ein Datenobjekt.
        /// </summary>
        public override StkzEanAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // The column aliases must match the names selected in the query above, otherwise the
            // values cannot be read by name.
            return new StkzEanAbbildung
                   {
                       Stkz = _ErmittleWert<string>(datensatz, "wart_sortimentskennzeichen"),
                       Ean = _ErmittleWert<string>(datensatz, "wagr_ean_bereinigt"),
                       Status = ElementStatus.Gelesen
                   };
        }

        /// <summary>
        /// This mapper only reads, so saving is rejected rather than given parameters.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(StkzEanAbbildung element)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Deleting is rejected for the same reason as saving.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(StkzEanAbbildung element)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fragt alle seit dem letzten Abruf neu veränderten STKZs ab.
        /// </summary>
        /// <param name="serverParameter">Server-Parameterobjekt</param>
        /// <param name="letzterAbruf">Letzter Abruf</param>
        /// <returns>Die Liste mit den STKZ-EAN-Abbildungen, die aus den neu initialisierten STKZ erzeugt wurden</returns>
        public IList<StkzEanAbbildung> HoleNeueSortimentskennzeichen(ServerParameter serverParameter, DateTime letzterAbruf)
        {
            // The parameter name must match the placeholder in the query text exactly.
            IDataParameter[] parameter = new[] { Abfragen.ErzeugeParameter("@LetzterAbruf", letzterAbruf) };
            // The result holds one entry per article changed since the given time, and an empty
            // list when nothing changed.
            return _FuehreSqlStatementAus(serverParameter, parameter, _SqlHoleNeueSortimentskennzeichen);
        }
    }
}
