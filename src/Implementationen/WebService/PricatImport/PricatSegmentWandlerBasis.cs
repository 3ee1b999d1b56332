/*
 * Fixes SegmentWandlerBasis to the type arguments Prik and Prip, giving PRICAT segment converters
 * one shared base.
 */
using GlobaleDefinitionen;
using ElvoNex.Implementationen.Edifact.Import;

namespace ElvoNex.Implementationen.WebService.PricatImport
{
  public abstract class PricatSegmentWandlerBasis :
    SegmentWandlerBasis<Prik, Prip>
  {

  }
}
