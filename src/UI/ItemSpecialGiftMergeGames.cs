/*
 * Shows one special gift reward. Initialize takes a ReferenceRewardUniversal, loads its Icon
 * sprite and writes its translated TextRight into the boost text. Both widgets are optional, and a
 * sprite that fails to load leaves the prefab's image in place.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace CyreLor.UI
{
    public class ItemSpecialGiftMergeGames : UIBase, IUIItem
    {
        private int id = -1;
        [SerializeField]
        private Image icon;
        [SerializeField]
        private TextMeshProUGUI boostInfoText;

        private ReferenceRewardUniversal reward;

        public int ID {
            get => id; 
            set => id = value; 
        }

        public UIItemType ItemType => UIItemType.ItemSpecialGift;

        public void DestroySelf()
        {
            Destroy(gameObject);
        }

        public void Initialize(object[] parameters)
        {
            reward = parameters.Get<ReferenceRewardUniversal>(0);
            

            if (icon != null)
            {
                Sprite spr = ResourcesLoader.Load<Sprite>(reward.Icon);
                if (spr != null)
                {
                    icon.sprite = spr;
                }
            }

            if (boostInfoText != null)
            {
                boostInfoText.text = reward.TextRight.Translate();
            }
        }

        public void Move(int index)
        {
        }
    }
}
