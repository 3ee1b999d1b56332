using System.Collections.Generic;
using ElvoNex.GlobaleDefinitionen.WebService;
using GlobaleDefinitionen;

namespace Implementationen.EDI
{
    public interface IGroessengangSucher
    {
        /// <summary>
        /// Die Regel, nach der die letzte Suche den Größengang gefunden hat.
        /// </summary>
        GgErmittlerTyp Typ { get; }

        /// <summary>
        /// Sucht den Größengang (frgg_gg), in dem sich alle Größen unterbringen lassen; null, wenn es
        /// keinen gibt.
        /// </summary>
        string Suche(ServerParameter parameter, IList<string> groessen, string wartGgFedas, string wartWgruFedas, string wakaWgruEas);

        /// <summary>
        /// true, wenn die letzte Suche einen Größengang gefunden hat.
        /// </summary>
        bool WurdeEinGroessengangErmittelt();
    }
}
