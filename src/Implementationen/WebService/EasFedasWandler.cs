/*
 * Derives a FEDAS product group from an EAS/FEDAS pair. Wandle stores both inputs as given and
 * then may only overwrite Fedas, so callers read both properties after the call.
 */
namespace ElvoNex.Implementationen.WebService
{
    public class EasFedasWandler : IEasFedasWandler
    {
        /// <summary>
        /// Used as Fedas when both inputs are null or empty.
        /// </summary>
        private const string _FedasWarengruppeFuerSportartikel = "599999";

        public string Eas { get; private set; }
        public string Fedas { get; private set; }

        public void Wandle(string eas, string fedas)
        {
            Eas = eas;
            Fedas = fedas;

            // Both values are present, so both are kept as given.
            if (!string.IsNullOrWhiteSpace(fedas) && !string.IsNullOrWhiteSpace(eas))
            {
                return;
            }

            if (string.IsNullOrEmpty(fedas) && string.IsNullOrEmpty(eas))
            {
                Fedas = _FedasWarengruppeFuerSportartikel;
                return;
            }

            // Example: fedas "" with eas "123456" gives Fedas "123456"; an eas of any other length
            // leaves Fedas unchanged.
            if (string.IsNullOrWhiteSpace(fedas) && eas.Length == 6)
            {
                Fedas = eas;
            }
        }
    }
}
