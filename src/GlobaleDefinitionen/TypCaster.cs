using System;
using System.ComponentModel;
using System.Globalization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Wandelt gespeicherte Texte in Werte eines Typs.
    /// </summary>
    public static class TypCaster
    {
        public static T1 CastStringToT1<T1>(string wert)
        {
            return (T1)TypeDescriptor.GetConverter(typeof(T1)).ConvertFromString(null, CultureInfo.InvariantCulture, wert);
        }
    }
}
