namespace ElvoNex.Implementationen.WebService
{
	/// <summary>
	/// Ermittelt den Größengang eines Katalogartikels aus seinen Größen.
	/// </summary>
	public interface IGroessengangErmittler : IGroessengangErmittlerBasis
	{
	}
}
