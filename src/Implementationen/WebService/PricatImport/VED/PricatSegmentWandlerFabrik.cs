/*
 * Maps each incoming segment to a new converter. MEA, LIN and FTX are handled in Erzeuge through
 * virtual hooks that subclasses can replace, and the overridden base hooks supply the QTY, ALI,
 * IMD and PIA converters. Passing a null segment throws ArgumentNullException.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport.VED
{
	using System;
	using ElvoNex.Implementationen.Edifact.Import;
	using global::GlobaleDefinitionen;

	public class PricatSegmentWandlerFabrik : PricatSegmentWandlerFabrikBasis
	{
		public override ISegmentWandlerBasis<Prik, Prip> Erzeuge(ServerParameter serverParameter, Segment segment)
		{
			if (segment is null)
			{
				throw new ArgumentNullException(nameof(segment));
			}

			// Reset so that the field holds only the converter built for this segment.
			_Wandler = null;

			switch (segment.Typ)
			{
				case SegmentTyp.MEA:
					_Wandler = _ErzeugeMeaWandler();
					break;

				case SegmentTyp.LIN:
					_Wandler = _ErzeugeLinWandler();
					break;

				case SegmentTyp.FTX:
					_Wandler = _ErzeugeFtxWandler();
					break;

				// Every other segment type is passed to the base factory, whose result is returned
				// directly.
				default:
					return base.Erzeuge(serverParameter, segment);
			}

			return _Wandler;
		}

		protected override PricatSegmentWandlerBasis _ErzeugeQtyWandler()
		{
			return new QtyWandler();
		}

		protected override PricatSegmentWandlerBasis _ErzeugeAliWandler()
		{
			return new AliWandler();
		}

		protected override PricatSegmentWandlerBasis _ErzeugeImdWandler()
		{
			return new ImdWandler();
		}

		protected override PricatSegmentWandlerBasis _ErzeugePiaWandler()
		{
			return new PiaWandler();
		}

		protected virtual PricatSegmentWandlerBasis _ErzeugeMeaWandler()
		{
			return new MeaWandler();
		}

		protected virtual PricatSegmentWandlerBasis _ErzeugeLinWandler()
		{
			return new LinWandler();
		}

		protected virtual PricatSegmentWandlerBasis _ErzeugeFtxWandler()
		{
			// Resolves to the VED FtxWandler, which accepts a missing season year without an
			// error.
			return new FtxWandler();
		}
	}
}
