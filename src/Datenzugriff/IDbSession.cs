using System;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Eine Sitzung, in der eine Arbeit in einer Transaktion läuft.
    /// </summary>
    public interface IDbSession
    {
        /// <summary>
        /// Führt die Arbeit in einer Transaktion aus: festgeschrieben, wenn ihr Ergebnis keinen Fehler
        /// meldet, sonst zurückgerollt; bei einer Ausnahme zurückgerollt und weitergeworfen.
        /// </summary>
        FehlerObjekt FuehreInTransaktionAus(Func<IDbZugriff, FehlerObjekt> arbeit);
    }
}
