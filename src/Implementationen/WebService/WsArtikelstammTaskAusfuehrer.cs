/*
 * Task entry point that runs a new WsArtikelstammAufbereiter over all pending catalogs;
 * ExportErfolgreich always reports true.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
public class WsArtikelstammTaskAusfuehrer : ITaskAusfuehrer
{
public bool ExportErfolgreich
{
get
{
  return true;
}
}


public void FuehreAus( Task task, ServerParameter parameter )
{
WsArtikelstammAufbereiter aufbereiter = new WsArtikelstammAufbereiter();
aufbereiter.AktualisiereArtikelstamm( parameter );
}
}
}
