/*
 * Defines an enum with two values, Unbekannt as zero, which makes it the default value, and Bte as
 * one.
 */
namespace ElvoNex.Implementationen.WebService
{
	public enum WkatHerkunft
	{
		Unbekannt = 0,
		Bte = 1
	}
}
