/*
 * Maps a GgErmittlerTyp to a new IPosRefErmittler implementation for GroessenErmittler. Only the
 * overload with a parameter is usable; the parameterless one always throws NotSupportedException.
 * Each type ending in _LIEFERANT gets the same class as its counterpart without that suffix, so
 * both behave alike in the position lookup.
 */
using System;
using ElvoNex.GlobaleDefinitionen.WebService;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class PosRefErmittlerFabrik : IFabrik
    {
        public T Erzeuge<T>() where T : class
        {
            throw new NotSupportedException();
        }

        public T Erzeuge<T>(object parameter) where T : class
        {
            // If the created class does not implement T, the as cast yields null and the method
            // returns null rather than throwing.
            var result = default(T);
            // A parameter that is not a GgErmittlerTyp, including null, falls back to the enum's
            // default value and is handled by whichever case matches it.
            var typ = parameter is GgErmittlerTyp ? (GgErmittlerTyp)parameter : default(GgErmittlerTyp);
            switch (typ)
            {
                // This type gets an ermittler that throws InvalidDataException as soon as it is
                // asked to fill references.
                case GgErmittlerTyp.UNBEKANNT:
                    result = new PosRefErmittlerUnbekannt() as T;
                    break;
                case GgErmittlerTyp.NURMINUS:
                    result = new PosRefErmittlerNurMinus() as T;
                    break;
                case GgErmittlerTyp.SCHUH:
                    result = new PosRefErmittlerSchuh() as T;
                    break;
                case GgErmittlerTyp.SCHUH_MINUS_AUF_HALBE_GROESSEN:
                    result = new PosRefErmittlerSchuhMinusAufHalbeGroessen() as T;
                    break;
                case GgErmittlerTyp.SCHUH_KOMMA_AUF_PUNKT:
                    result = new PosRefErmittlerSchuhKommaAufPunkt() as T;
                    break;
                case GgErmittlerTyp.FEDAS:
                    result = new PosRefErmittlerFedas() as T;
                    break;
                case GgErmittlerTyp.FEDAS_OHNE_SLASH:
                    result = new PosRefErmittlerFedasOhneSlash() as T;
                    break;
                case GgErmittlerTyp.FEDAS_MINUS_AUF_HALBE_GROESSEN:
                    result = new PosRefErmittlerFedasMinusAufHalbeGroessen() as T;
                    break;
                case GgErmittlerTyp.FEDAS_OHNE_MINUS_OHNE_SLASH:
                    result = new PosRefErmittlerFedasOhneMinusOhneSlash() as T;
                    break;
                case GgErmittlerTyp.FEDAS_OHNE_SLASH_OHNE_MINUS:
                    result = new PosRefErmittlerFedasOhneSlashOhneMinus() as T;
                    break;
                case GgErmittlerTyp.FEDAS_PUNKT_AUF_KOMMA:
                    result = new PosRefErmittlerFedasPunktAufKomma() as T;
                    break;
                // Same class as FEDAS; the created ermittler receives nothing that tells the two
                // types apart.
                case GgErmittlerTyp.FEDAS_LIEFERANT:
                    result = new PosRefErmittlerFedas() as T;
                    break;
                case GgErmittlerTyp.FEDAS_OHNE_SLASH_LIEFERANT:
                    result = new PosRefErmittlerFedasOhneSlash() as T;
                    break;
                case GgErmittlerTyp.FEDAS_OHNE_MINUS_OHNE_SLASH_LIEFERANT:
                    result = new PosRefErmittlerFedasOhneMinusOhneSlash() as T;
                    break;
                case GgErmittlerTyp.FEDAS_OHNE_SLASH_OHNE_MINUS_LIEFERANT:
                    result = new PosRefErmittlerFedasOhneSlashOhneMinus() as T;
                    break;
                case GgErmittlerTyp.FEDAS_PUNKT_AUF_KOMMA_LIEFERANT:
                    result = new PosRefErmittlerFedasPunktAufKomma() as T;
                    break;
                case GgErmittlerTyp.BTE:
                    result = new PosRefErmittlerBte() as T;
                    break;
                // Any enum value without a case, such as a cast integer outside the listed
                // members, ends here.
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return result;
        }
    }
}
