using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI.FARM
{
    /// <summary>
    /// One plant image with its shadow, laid out by SlotAnimations.
    /// </summary>
    public class PlantPair : UIBase
    {
        [SerializeField]
        public Image plant = null, shadow = null;

        public RectTransform Rect => rectTransform;
    }
}
