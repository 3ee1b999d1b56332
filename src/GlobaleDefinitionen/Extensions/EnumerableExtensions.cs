using System;
using System.Collections.Generic;
using System.Linq;

namespace GlobaleDefinitionen.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>Wahr, wenn die Folge nicht null ist und Elemente hat.</summary>
        public static bool HatElemente<T>(this IEnumerable<T> folge)
        {
            return folge != null && folge.Any();
        }

        /// <summary>Führt die Aktion für jedes Element aus.</summary>
        public static void Each<T>(this IEnumerable<T> folge, Action<T> aktion)
        {
            foreach (T element in folge)
            {
                aktion(element);
            }
        }

        /// <summary>Hängt die Elemente der Folge an die Liste an.</summary>
        public static void AddRange<T>(this IList<T> liste, IEnumerable<T> elemente)
        {
            foreach (T element in elemente)
            {
                liste.Add(element);
            }
        }
    }
}
