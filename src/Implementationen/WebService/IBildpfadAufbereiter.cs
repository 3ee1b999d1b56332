/*
 * Takes a list of WsBild entries and returns it with paths prepared for the given parameters.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
    public interface IBildpfadAufbereiter
    {
        IList<WsBild> BereitePfadAuf(ServerParameter parameter, IList<WsBild> bildListe);
    }
}
