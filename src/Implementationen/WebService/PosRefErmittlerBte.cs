/*
 * Looks sizes up through the list's ErmittleGroesse extension and disables normalisation, so the
 * FEDAS size reaches the lookup unchanged.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class PosRefErmittlerBte : PosRefErmittlerBasis
    {
        public PosRefErmittlerBte() : this(new GroesseWandler())
        {
        }

        public PosRefErmittlerBte(IGroesseWandler groesseWandler) : base(groesseWandler)
        {
        }
        
        protected override Frgg _ErmittleGroesseFuer(string groesse)
        {
            return _Groessen.ErmittleGroesse(groesse);
        }

        /// <summary>
        /// Left empty so the FEDAS size is passed on exactly as delivered.
        /// </summary>
        protected override void _ErsetzeGroesseDurch(Wagr groesse)
        {
        }
    }
}
