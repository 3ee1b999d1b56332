using System;

namespace GlobaleDefinitionen.Basis.Backend
{
    /// <summary>
    /// Derselbe Protokollschreiber unter dem Namen, den einige Wandler benutzen; schreibt über
    /// <see cref="ElvoNex.LogSchreiber"/>.
    /// </summary>
    public static class LogSchreiber
    {
        public static void SchreibeLogEintrag(ElvoNex.LogLevel level, string message, string userId = null, string logCategory = null, Exception exception = null)
        {
            ElvoNex.LogSchreiber.SchreibeLogEintrag(level, message, userId, logCategory, exception);
        }
    }
}
