/*
 * Variant of the shared FTX converter that skips a missing season year silently instead of logging
 * an error.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport.VED
{
	public class FtxWandler : PricatImport.FtxWandler
	{
		protected override void _SpeichereSaisonJahr()
		{
			if (string.IsNullOrEmpty(_FtxWertPos2))
			{
				return;
			}

			base._SpeichereSaisonJahr();
		}
	}
}
