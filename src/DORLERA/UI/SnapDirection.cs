/*
 * The two snap axes; Horizontal is 0 and so is what an unset field holds.
 */
namespace DORLERA.UI
{
	public enum SnapDirection
	{
		Horizontal,
		Vertical
	}
}
