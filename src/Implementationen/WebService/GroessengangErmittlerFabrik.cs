/*
 * Creates a size-range determiner from a GroessengangErmittlerTyp passed as object. Allgemein
 * yields GroessengangErmittler and Bte yields GroessengangErmittlerBte. The parameterless overload
 * is not supported.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class GroessengangErmittlerFabrik : IFabrik
    {
        public T Erzeuge<T>() where T : class
        {
            throw new NotSupportedException();
        }

        public T Erzeuge<T>(object parameter) where T : class
        {
            // Any non-enum parameter, including null, is treated as enum value 0.
            GroessengangErmittlerTyp frggKatalogTyp = parameter is GroessengangErmittlerTyp ? (GroessengangErmittlerTyp)parameter : 0;

            switch (frggKatalogTyp)
            {
                case GroessengangErmittlerTyp.Allgemein:
                    // The result is cast with as, so a T the determiner cannot be cast to yields
                    // null.
                    return new GroessengangErmittler() as T;
                case GroessengangErmittlerTyp.Bte:
                    return new GroessengangErmittlerBte() as T;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
