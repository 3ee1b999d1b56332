/*
 * Maps a requested interface type to a new instance of the backend's base service; the only type
 * it knows is ISchluesselGeneratorBasis.
 */
using System;

namespace ElvoNex.Backend.Basis
{
    /// <summary>
    /// Erzeugt die Basisdienste des Backends.
    /// </summary>
    public static class DatenMapperFabrikBackendBasis
    {
        public static T Erzeuge<T>()
        {
            if (typeof(T) == typeof(ISchluesselGeneratorBasis))
            {
                return (T)(object)new SchluesselGeneratorBasis();
            }
            // Any other type argument throws here instead of returning null.
            throw new NotSupportedException(typeof(T).ToString());
        }
    }
}
