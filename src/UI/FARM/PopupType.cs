/*
 * Farm UI popup kinds; None is 0 and so is what an unset field holds.
 */
namespace CyreLor.UI.FARM
{
	public enum PopupType
	{
		None,
		Profit,
		Interval
	}
}
