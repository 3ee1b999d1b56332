using System.Linq;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Holds the field names that may be queried through the memory cache; both lists are filled
    /// once by the static constructor.
    /// </summary>
    public static class ZastMemFelder
    {
        static ZastMemFelder()
        {
            _Init();
        }

        private static void _Init()
        {
            ListeDerZastMemEanFelder = new[] { "ZAST_EAN" };

            // Names are compared case-insensitively under the current culture, so the casing here
            // does not have to match the caller's.
            ListeDerZastMemSuchFelder = new[]
            {
                "ZAST_LIEF_BESTELLNR_BEREINIGT",
                "ZAST_HERST_BESTELLNR_BEREINIGT",
                "ZAST_LIEF_AUSFUEHRUNG",
                "ZAST_HERST_AUSFUEHRUNG",
                "ZAST_LIEF_GLN",
                "ZAST_HERST_GLN",
                "ZAST_KATALOGNR",
                "ZAST_KATALOGSAISON",
                "ZAST_EAS",
                "ZAST_FEDAS",
                "ZAST_LAND",
                "ZAST_VERFUEGBAR_BIS",
                "ZAST_LIEFERBAR_VON_DATE",
                "ZAST_LIEFERBAR_BIS_DATE",
                "ZAST_NOS_FAEHIG",
                "ZAST_BESTELLBAR_VON_DATE",
                "ZAST_BESTELLBAR_BIS_DATE",
                "ZAST_MANUELLER_ARTIKEL",
                "ZAST_KEY_WKAT",
                "ZAST_KEY_WAKA",
                "ZAST_KEY_WART",
                "ZAST_MODELL",
                "ZAST_ECC",
                "ZAST_ISTSABU",
                "ZAST_HERKUNFT",
                "ZAST_WKAT_EDITDAT",
                "ZAST_MARKE"
            };
        }

        /// <summary>
        /// Eine Liste der Felder mit dem Ean-Code die via Memcache abgefragt werden können.
        /// </summary>
        public static string[] ListeDerZastMemEanFelder { get; set; }

        /// <summary>
        /// Prüft ob sich das Feld in der Liste der Eanfelder befindet.
        /// </summary>
        /// <param name="feld"></param>
        /// <returns></returns>
        public static bool IstDasFeldInDerMemEanListe(string feld)
        {
            // Throws if the list has been set to null through the public setter; an unknown or
            // null field simply yields false.
            return ListeDerZastMemEanFelder.Any(feldname => string.Equals(feldname, feld, System.StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Eine Liste der Felder nach denen im Memcache gesucht werden kann.
        /// </summary>
        public static string[] ListeDerZastMemSuchFelder { get; set; }

        /// <summary>
        /// Prüft ob sich das Feld in der Liste der Suchfelder befindet.
        /// </summary>
        /// <param name="feld"></param>
        /// <returns></returns>
        public static bool IstDasFeldInDerMemSuchListe(string feld)
        {
            // Same rule as the EAN list: a case-insensitive match under the current culture, and
            // false for a field not in the list.
            return ListeDerZastMemSuchFelder.Any(feldname => string.Equals(feldname, feld, System.StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
