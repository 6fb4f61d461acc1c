using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CyreLor.UI
{
	/// <summary>
	/// Extends the UI item contract with a single UpdateInfo call for customization slots.
	/// </summary>
	public interface IItemCustomizationSlot : IUIItem
	{
		void UpdateInfo();
	}
}
