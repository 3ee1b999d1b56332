namespace ElvoNex.Implementationen.WebService
{
	/// <summary>
	/// Prüft den mitgelieferten Größengang eines Artikels aus einem BTE-Katalog.
	/// </summary>
	public interface IGroessengangErmittlerBte : IGroessengangErmittlerBasis
	{
	}
}
