/*
 * Runs the price catalogue download as a task. It turns any exception into an error object and
 * then writes log entries.
 */
using GlobaleDefinitionen;
using System;

namespace ElvoNex.Implementationen.WebService
{
   public class PricatDownloadTaskAusfuehrer : ITaskAusfuehrer
   {
      private FehlerObjekt _Fehler;
      private readonly IPricatDownloadAufbereiter _PricatDownloadAufbereiter;

      public PricatDownloadTaskAusfuehrer() : this(new PricatDownloadAufbereiter())
      {
      }

      public PricatDownloadTaskAusfuehrer(IPricatDownloadAufbereiter pricatDownloadAufbereiter)
      {
         _PricatDownloadAufbereiter = pricatDownloadAufbereiter;
      }

      public bool ExportErfolgreich => true;

      public void FuehreAus(Task task, ServerParameter parameter)
      {
         _Fehler = new FehlerObjekt();
         try
         {
            // The result replaces the empty error object. A thrown exception is reduced to its
            // message below.
            _Fehler = _PricatDownloadAufbereiter.Download(parameter);
         }
         catch (Exception ex)
         {
            _Fehler = new FehlerObjekt(ex.Message);
         }
         _SchreibeLogeintrag(parameter);
      }

      private void _SchreibeLogeintrag(ServerParameter parameter)
      {
         // The error entry is written only on failure. The closing information entry is written in
         // every case.
         if (_Fehler.HatFehler())
         {
            LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, _Fehler.ToString(), parameter.UserId, "PricatDownloadTaskAusfuehrer");
         }
         LogSchreiber.SchreibeLogEintrag(LogLevel.Information, "Der PricatDownload-Task wurde beendet.", parameter.UserId, "PricatDownloadTaskAusfuehrer");
      }
   }
}
