/*
 * Declares a contract that maps one groesse string to a replacement string.
 */
namespace ElvoNex.Implementationen.WebService
{
	public interface IGroesseWandler
	{
		string Ersetze(string groesse);
	}
}
