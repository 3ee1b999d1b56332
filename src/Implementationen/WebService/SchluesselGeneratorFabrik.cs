/*
 * Hands out key generators by type, with one replaceable factory delegate per supported generator.
 * The delegates are static and internal, so code in the same assembly can swap one for a
 * substitute. Reset puts every delegate back to creating the real generator.
 * ErzeugeSchluesselgenerator picks the delegate by exact type match and calls it, so by default
 * each request yields a new generator instance.
 */
using System;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.WebService
{
    public class SchluesselGeneratorFabrik
    {
        /// <summary>
        /// Each delegate is invoked per request and its result is not cached, so a replaced
        /// delegate takes effect on the next call.
        /// </summary>
        internal static Func<ISchluesselGenerator> _PrikSchluesselGenerator = () => new PrikSchluesselGenerator();
        internal static Func<ISchluesselGenerator> _PrskSchluesselGenerator = () => new PrskSchluesselGenerator();
        internal static Func<ISchluesselGenerator> _WkatSchluesselGenerator = () => new WkatSchluesselGenerator();
        internal static Func<ISchluesselGenerator> _WakaSchluesselGenerator = () => new WakaSchluesselGenerator();
        internal static Func<ISchluesselGenerator> _WkskSchluesselGenerator = () => new WkskSchluesselGenerator();
        internal static Func<ISchluesselGenerator> _WkspSchluesselGenerator = () => new WkspSchluesselGenerator();
        internal static Func<ISchluesselGenerator> _WartSchluesselGenerator = () => new WartSchluesselGenerator();
        internal static Func<ISchluesselGenerator> _WaltSchluesselGenerator = () => new WaltSchluesselGenerator();
        internal static Func<ISchluesselGenerator> _ProkSchluesselGenerator = () => new ProkSchluesselGenerator();

        public static void Reset()
        {
            // Restores all nine delegates; a delegate replaced earlier stays in effect for every
            // later call until this runs.
            _PrikSchluesselGenerator = () => new PrikSchluesselGenerator();
            _PrskSchluesselGenerator = () => new PrskSchluesselGenerator();
            _WkatSchluesselGenerator = () => new WkatSchluesselGenerator();
            _WkskSchluesselGenerator = () => new WkskSchluesselGenerator();
            _WkspSchluesselGenerator = () => new WkspSchluesselGenerator();
            _WartSchluesselGenerator = () => new WartSchluesselGenerator();
            _WaltSchluesselGenerator = () => new WaltSchluesselGenerator();
            _WakaSchluesselGenerator = () => new WakaSchluesselGenerator();
            _ProkSchluesselGenerator = () => new ProkSchluesselGenerator();
        }

        /// <summary>
        /// Compares with ==, so a subclass of a listed generator type matches nothing and reaches
        /// the exception. Example: typeof(PrskSchluesselGenerator) returns the result of
        /// _PrskSchluesselGenerator(). A null typ also matches nothing, and the final
        /// typ.ToString() then throws NullReferenceException instead of NotSupportedException.
        /// </summary>
        public static ISchluesselGenerator ErzeugeSchluesselgenerator(Type typ)
        {
            if (typ == typeof(PrikSchluesselGenerator))
            {
                return _PrikSchluesselGenerator();
            }
            if (typ == typeof(PrskSchluesselGenerator))
            {
                return _PrskSchluesselGenerator();
            }
            if (typ == typeof(WkskSchluesselGenerator))
            {
                return _WkskSchluesselGenerator();
            }
            if (typ == typeof(WkatSchluesselGenerator))
            {
                return _WkatSchluesselGenerator();
            }
            if (typ == typeof(WkspSchluesselGenerator))
            {
                return _WkspSchluesselGenerator();
            }
            if (typ == typeof(WartSchluesselGenerator))
            {
                return _WartSchluesselGenerator();
            }
            if (typ == typeof(WaltSchluesselGenerator))
            {
                return _WaltSchluesselGenerator();
            }
            if (typ == typeof(WakaSchluesselGenerator))
            {
                return _WakaSchluesselGenerator();
            }
            if (typ == typeof(ProkSchluesselGenerator))
            {
                return _ProkSchluesselGenerator();
            }
            throw new NotSupportedException(typ.ToString());
        }
    }
}
