/*
 * Three UI instantiation modes; None is 0 and so is what an unset field holds.
 */
namespace CyreLor.UI
{
	public enum UIInstantiateMode
	{
		None,
		SceneLoading,
		PageChanging
	}
}
