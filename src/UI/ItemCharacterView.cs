/*
 * Fills one stat row from its parameters, read by type: a greyed flag, a label text and a share as
 * a float.
 */
using TMPro;
using UnityEngine;

namespace CyreLor.UI
{
    /// <summary>
    /// One stat row of a shop card: label and share (0..1) as percent, greyed while unactive.
    /// </summary>
    public class ItemCharacterView : UIBase, IUIItem
    {
        [SerializeField]
        private TextMeshProUGUI label;
        [SerializeField]
        private TextMeshProUGUI value;
        [SerializeField]
        private Color unactiveColor = Color.gray;

        public UIItemType ItemType => UIItemType.ItemCharacterView;

        public void DestroySelf() => Destroy(gameObject);

        public void Initialize(params object[] parameters)
        {
            bool isUnactive = parameters.Get<bool>(0);
            label.text = parameters.Get<string>(0);
            // Rounds the share to a whole percent, e.g. 0.456 gives 46%.
            value.text = $"{Mathf.RoundToInt(parameters.Get<float>(0) * 100)}%";
            // The colour is only ever set to grey here, never restored, so a row greyed once stays
            // grey if initialized again.
            if (isUnactive)
            {
                label.color = value.color = unactiveColor;
            }
        }
    }
}
