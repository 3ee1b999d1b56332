/*
 * Hands out data mapper instances by interface type. Each static field holds a factory delegate,
 * and Erzeuge<T> compares T against the nineteen mapper interfaces in turn and calls the matching
 * delegate, so each call yields whatever that delegate builds, by default a new mapper. The fields
 * are internal and writable, so code in the same assembly can swap a delegate, and Reset puts all
 * nineteen defaults back. The fields are static and shared by all callers, with no locking around
 * reads or writes.
 */
using System;

namespace ElvoNex.Datenzugriff.WebService
{
    public class DatenMapperFabrik
    {
        /// <summary>
        /// By default this builds a new EdliMapper on each call. Replacing the delegate changes
        /// what Erzeuge&lt;IEdliMapper&gt; returns until Reset runs.
        /// </summary>
        internal static Func<IEdliMapper> _EdliMapper = () => new EdliMapper();
        internal static Func<IPrikMapper> _PrikMapper = () => new PrikMapper();
        internal static Func<IPripMapper> _PripMapper = () => new PripMapper();
        internal static Func<IPrimMapper> _PrimMapper = () => new PrimMapper();
        internal static Func<IPrskMapper> _PrskMapper = () => new PrskMapper();
        internal static Func<IPrssMapper> _PrssMapper = () => new PrssMapper();
        internal static Func<IPrspMapper> _PrspMapper = () => new PrspMapper();
        internal static Func<IWakaMapper> _WakaMapper = () => new WakaMapper();
        internal static Func<IWartMapper> _WartMapper = () => new WartMapper();
        internal static Func<IWesaMapper> _WesaMapper = () => new WesaMapper();
        internal static Func<IWkskMapper> _WkskMapper = () => new WkskMapper();
        internal static Func<IWkspMapper> _WkspMapper = () => new WkspMapper();
        internal static Func<IWkatMapper> _WkatMapper = () => new WkatMapper();
        internal static Func<IZastMapper> _ZastMapper = () => new ZastMapper();
        internal static Func<IWftpMapper> _WftpMapper = () => new WftpMapper();
        internal static Func<IWlieMapper> _WlieMapper = () => new WlieMapper();
        internal static Func<IWaobMapper> _WaobMapper = () => new WaobMapper();
        internal static Func<IProkMapper> _ProkMapper = () => new ProkMapper();
        internal static Func<IPropMapper> _PropMapper = () => new PropMapper();

        /// <summary>
        /// Sets each delegate to the same lambda as its field initializer. When a mapper is added,
        /// its field, this method and Erzeuge must all be extended together, or Reset will not
        /// restore it, or Erzeuge will not find it.
        /// </summary>
        public static void Reset()
        {
            _EdliMapper = () => new EdliMapper();
            _PrikMapper = () => new PrikMapper();
            _PripMapper = () => new PripMapper();
            _PrimMapper = () => new PrimMapper();
            _PrskMapper = () => new PrskMapper();
            _PrssMapper = () => new PrssMapper();
            _PrspMapper = () => new PrspMapper();
            _WakaMapper = () => new WakaMapper();
            _WartMapper = () => new WartMapper();
            _WesaMapper = () => new WesaMapper();
            _WkskMapper = () => new WkskMapper();
            _WkspMapper = () => new WkspMapper();
            _WkatMapper = () => new WkatMapper();
            _ZastMapper = () => new ZastMapper();
            _WftpMapper = () => new WftpMapper();
            _WlieMapper = () => new WlieMapper();
            _WaobMapper = () => new WaobMapper();
            _ProkMapper = () => new ProkMapper();
            _PropMapper = () => new PropMapper();
        }

        /// <summary>
        /// The match uses typeof equality, not assignability, so T must be exactly one of the
        /// interfaces. Asking for a concrete class such as EdliMapper ends in the exception. The
        /// cast goes through object because the compiler cannot convert an interface type directly
        /// to an unconstrained T. For example, Erzeuge&lt;IWartMapper&gt;() fails eight checks and
        /// then returns _WartMapper().
        /// </summary>
        public static T Erzeuge<T>()
        {
            if (typeof(T) == typeof(IEdliMapper))
                return (T)(object)_EdliMapper();

            if (typeof(T) == typeof(IPrikMapper))
                return (T)(object)_PrikMapper();

            if (typeof (T) == typeof (IPripMapper))
                return (T)(object) _PripMapper();

            if (typeof(T) == typeof(IPrimMapper))
                return (T)(object)_PrimMapper();

            if (typeof(T) == typeof(IPrskMapper))
                return (T)(object)_PrskMapper();

            if (typeof(T) == typeof(IPrssMapper))
                return (T)(object)_PrssMapper();

            if (typeof(T) == typeof(IPrspMapper))
                return (T)(object)_PrspMapper();

            if (typeof(T) == typeof(IWakaMapper))
                return (T)(object)_WakaMapper();

            if (typeof(T) == typeof(IWartMapper))
                return (T)(object)_WartMapper();

            if (typeof(T) == typeof(IWesaMapper))
                return (T)(object)_WesaMapper();
            
            if (typeof(T) == typeof(IWkskMapper))
                return (T)(object)_WkskMapper();
            
            if (typeof(T) == typeof(IWkspMapper))
                return (T)(object)_WkspMapper();
            
            if (typeof(T) == typeof(IWkatMapper))
                return (T)(object)_WkatMapper();

            if (typeof(T) == typeof(IZastMapper))
                return (T)(object)_ZastMapper();

            if (typeof(T) == typeof(IWftpMapper))
                return (T)(object)_WftpMapper();
            
            if (typeof(T) == typeof(IWlieMapper))
                return (T)(object)_WlieMapper();

            if (typeof(T) == typeof(IWaobMapper))
                return (T)(object)_WaobMapper();

            if (typeof(T) == typeof(IProkMapper))
                return (T)(object)_ProkMapper();
            
            if (typeof(T) == typeof(IPropMapper))
                return (T)(object)_PropMapper();
            
            // Any other T ends here, with the type's full name as the message.
            throw new NotSupportedException(typeof (T).ToString());
        }
    }
}
