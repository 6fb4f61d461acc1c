/*
 * Console cheat kinds, numbered by position from None at 0 to Slomo at 7.
 */
namespace CyreLor.CONSOLE
{
	public enum Cheat
	{
		None,
		Debug,
		Credits,
		Expa,
		Suicide,
		GameType,
		SetMap,
		Slomo,
	}
}
