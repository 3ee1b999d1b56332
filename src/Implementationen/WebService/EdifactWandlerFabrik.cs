using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    /// <summary>
    /// Erzeugt den EDIFACT-Wandler zu einem Schlüssel, wie WebServiceFabrik.Erzeuge&lt;IEdifactWandler&gt;
    /// es tut; die Fabrik des Importierers, solange WebServiceFabrik nicht im Build ist.
    /// </summary>
    public class EdifactWandlerFabrik : IFabrik
    {
        public T Erzeuge<T>() where T : class
        {
            return null;
        }

        /// <summary>Der Wandler zum Schlüssel, z.B. "DccPricat"; null für einen unbekannten.</summary>
        public T Erzeuge<T>(object parameter) where T : class
        {
            switch (parameter as string)
            {
                case "DccPricat":
                    return new PricatImport.DCC.PricatWandler() as T;
                case "DccPricatSort":
                    return new PricatSortImport.DCC.PricatSortWandler() as T;
                case "EccPricat":
                    return new PricatImport.ECC.PricatWandler() as T;
                case "EccPricatSort":
                    return new PricatSortImport.ECC.PricatSortWandler() as T;
                case "FunPricat":
                    return new PricatImport.FUN.PricatWandler() as T;
                case "VedPricat":
                    return new PricatImport.VED.PricatWandler() as T;
            }
            return null;
        }
    }
}
