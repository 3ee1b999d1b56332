using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;

namespace ElvoNex.Start
{
    /// <summary>
    /// Start der geplanten Tasks: <c>mono Start.exe &lt;Task&gt; [letzte Ausführung]</c>. Holt den
    /// Ausführer des Tasks aus der <see cref="WebServiceFabrik"/>, führt ihn aus und endet mit 0, wenn
    /// der Export erfolgreich war. Die Einstellungen stehen in der App.config.
    /// </summary>
    public static class Programm
    {
        public static int Main(string[] argumente)
        {
            Tasks task;
            if (argumente.Length == 0 || !_IstTask(argumente[0], out task))
            {
                Console.Error.WriteLine("Unbekannter Task '{0}'. Tasks: {1}", argumente.Length == 0 ? string.Empty : argumente[0],
                    string.Join(", ", Enum.GetNames(typeof(Tasks)).Where(n => n != Tasks.UnbekannterTask.ToString())));
                return 2;
            }
            DateTime datum = default(DateTime);
            if (argumente.Length > 1 && !DateTime.TryParse(argumente[1], CultureInfo.InvariantCulture, DateTimeStyles.None, out datum))
            {
                Console.Error.WriteLine("Die letzte Ausführung '{0}' ist kein Datum (z.B. 2026-12-01 oder 2026-12-01T06:00).", argumente[1]);
                return 2;
            }
            return FuehreAus(task, argumente.Length > 1 ? datum : (DateTime?)null) ? 0 : 1;
        }

        /// <summary>Führt den Task so aus, wie der Start es tut, und gibt ExportErfolgreich zurück.</summary>
        public static bool FuehreAus(Tasks task, DateTime? letzteAusfuehrung)
        {
            var parameter = new ServerParameter
            {
                Mandant = byte.Parse(ConfigurationManager.AppSettings["Mandant"] ?? "1", CultureInfo.InvariantCulture),
                IposSelviro = bool.Parse(ConfigurationManager.AppSettings["IposSelviro"] ?? "false"),
                UserId = IpOsApp.AnwenderNummer
            };
            var ausfuehrer = new WebServiceFabrik().Erzeuge<ITaskAusfuehrer>(task);
            LogSchreiber.SchreibeLogEintrag(LogLevel.Information, "Start " + task, parameter.UserId, "Start");
            ausfuehrer.FuehreAus(new Task { task_letzteausfuehrung = letzteAusfuehrung }, parameter);
            LogSchreiber.SchreibeLogEintrag(LogLevel.Information, "Ende " + task + ", erfolgreich: " + ausfuehrer.ExportErfolgreich, parameter.UserId, "Start");
            return ausfuehrer.ExportErfolgreich;
        }

        private static bool _IstTask(string name, out Tasks task)
        {
            return Enum.TryParse(name, false, out task) && task != Tasks.UnbekannterTask
                && Enum.GetNames(typeof(Tasks)).Contains(name);
        }
    }
}
