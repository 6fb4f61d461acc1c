using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI.FARM
{
    /// <summary>
    /// One level of the silo window: its number, marked once the silo reached it.
    /// </summary>
    public class ItemSilo : UIBase, IUIItemRect
    {
        [SerializeField]
        private TextMeshProUGUI level = null;
        [SerializeField]
        private Image reached = null;

        public UIItemType ItemType => UIItemType.ItemSilo;
        public RectTransform Rect => rectTransform;

        /// <summary>
        /// Parameters: the level-up silo and the level's index.
        /// </summary>
        public void Initialize(params object[] parameters)
        {
            DataSilo silo = parameters.Get<DataSilo>(0);
            DataSilos silos = GetDatas<DataSilos>(ReferenceType.Silos);
            int index = parameters.Get<int>(0);
            name = "ItemSilo[" + index + "]";
            level.SetText((index + 1).ToString());
            reached.gameObject.SetActive(silos.Items.IndexOf(silo) <= silos.Current);
        }

        public void DestroySelf()
        {
            Destroy(gameObject);
        }
    }
}
