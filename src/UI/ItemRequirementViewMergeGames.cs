using TMPro;
using UnityEngine;

namespace CyreLor.UI
{
    /// <summary>
    /// Shows what a shop card still needs (the unit level) in place of its price.
    /// </summary>
    public class ItemRequirementViewMergeGames : UIBase, IUIItem
    {
        [SerializeField]
        private TextMeshProUGUI requirementText;

        private IPayer payer;

        public UIItemType ItemType => UIItemType.ItemRequirement;

        public void DestroySelf() => Destroy(gameObject);

        public void Initialize(params object[] parameters)
        {
            payer = parameters.Get<IPayer>(0) ?? Payer;
            UpdateItem(parameters.Get<RequirementUnitLevel>(0));
        }

        public void UpdateItem(RequirementUnitLevel requirement)
        {
            requirementText.text = requirement.Text(payer);
        }
    }
}
