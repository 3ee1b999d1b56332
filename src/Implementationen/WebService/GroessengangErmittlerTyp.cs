/*
 * Selects a kind of size-range finder. NachrichtAlle and NachrichtIst are aliases that share the
 * underlying values of Allgemein and Bte.
 */
using ElvoNex.Backend.Tools;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public enum GroessengangErmittlerTyp
    {
        Allgemein,
        Bte,
        NachrichtAlle = Allgemein,
        NachrichtIst = Bte
    }
}
