/*
 * Hands out keys for one table by delegating to a SchluesselGeneratorBasis it owns; the table name
 * is fixed at construction.
 */
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Schlüsselgenerator einer Tabelle; die Ableitungen nennen nur die Tabelle.
    /// </summary>
    public abstract class SchluesselGenerator : ISchluesselGenerator
    {
        private readonly string _Tabelle;
        private SchluesselGeneratorBasis _Generator;

        protected SchluesselGenerator(string tabelle)
        {
            _Tabelle = tabelle;
        }

        public int HoleSchluesselFuer(ServerParameter serverParameter)
        {
            // If InitialisiereSchluesselGenerator has not run, the first request builds a
            // generator with the default constructor, and later requests reuse it.
            if (_Generator == null)
            {
                _Generator = new SchluesselGeneratorBasis();
            }
            return _Generator.HoleSchluesselFuer(serverParameter, _Tabelle);
        }

        public void InitialisiereSchluesselGenerator(IDbZugriff dbZugriff)
        {
            // Replaces any existing generator, so later keys come from one bound to this database
            // access.
            _Generator = new SchluesselGeneratorBasis(dbZugriff);
        }
    }
}
