/*
 * Holds the four codes ENV, KOP, SET and LIN as const fields, so their values are compiled
 * directly into calling code.
 */
namespace ElvoNex.Implementationen.WebService.FashionUnited.Import
{
	public static class SegmentId
	{
		public const string Env = "ENV";
		public const string Kop = "KOP";
		public const string Set = "SET";
		public const string Lin = "LIN";
	}
}
