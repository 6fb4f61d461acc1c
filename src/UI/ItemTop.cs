/*
 * Draws one leaderboard row for a DataMember. Initialize stores the member and the place rewards,
 * shows a positive delta badge only for the local player, then calls UpdateInfo. UpdateInfo turns
 * the zero-based Place into a one-based position for the medal, place text and reward. It also
 * orders the row among its siblings by Place and picks the "my" or "other" sprites and colors from
 * IsMe.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI
{
    public class ItemTop : UIBase, IUIItem
    {
        /// <summary>
        /// When true, the place number is hidden for the top three, where a medal stands in.
        /// </summary>
        [SerializeField]
        private bool medals = true;
        [SerializeField]
        private Image iconMedal;
        [SerializeField]
        private Image backItem;
        [SerializeField]
        private Image backResource;
        [SerializeField]
        private GameObject deltaGO;
        [SerializeField]
        private TextMeshProUGUI deltaText;
        [SerializeField]
        private Image backAvatar;
        [SerializeField]
        private Image iconAvatar;
        [SerializeField]
        private TextMeshProUGUI place;
        [SerializeField]
        private TextMeshProUGUI nick;
        [SerializeField]
        private TextMeshProUGUI score;
        [SerializeField]
        private TextMeshProUGUI reward;
        [SerializeField]
        private Sprite bronzeMedal;
        [SerializeField]
        private Sprite silverMedal;
        [SerializeField]
        private Sprite goldMedal;

        [SerializeField]
        private Sprite backItemMy;
        [SerializeField]
        private Sprite backItemOther;
        [SerializeField]
        private Sprite backResorceMy;
        [SerializeField]
        private Sprite backResourceOther;
        [SerializeField]
        private Sprite backPlaceMy;
        [SerializeField]
        private Sprite backPlaceOther;
        [SerializeField]
        private Color colorNameMy;
        [SerializeField]
        private Color colorNameOther;
        [SerializeField]
        private Color colorBackAvaMy;
        [SerializeField]
        private Color colorBackAvaOther;
        [SerializeField]
        private Color colorAvaMy;
        [SerializeField]
        private Color colorAvaOther;

        public DataMember DataMember { get; private set; }
        private ReferenceRewardsPlace rewards;

        public int ID { get; set; }

        public UIItemType ItemType => UIItemType.ItemTop;

        public void DestroySelf() => Destroy(gameObject);

        public void Initialize(object[] parameters)
        {
            DataMember = parameters.Get<DataMember>(0);
            rewards = parameters.Get<ReferenceRewardsPlace>(0);
            // The delta is read only for the local player; zero or a negative value leaves the
            // badge as the prefab had it.
            if (deltaGO != null && DataMember.IsMe)
            {
                long delta = parameters.Get<long>(0);
                if (delta > 0)
                {
                    deltaGO.SetActive(true);
                    deltaText.text = delta.ToString();
                }
            }
            UpdateInfo();
        }

        /// <summary>
        /// Positions 1 to 3 get the gold, silver and bronze medals; any other position gets the
        /// place background for me or for others. Example: position 2 shows silverMedal and, with
        /// medals on, hides the number; position 7 shows a place background with "7".
        /// </summary>
        public void SetPosition(long position)
        {
            if (iconMedal != null)
            {
                iconMedal.sprite = (position == 1) ? goldMedal : ((position == 2) ? silverMedal : ((position == 3) ? bronzeMedal : ((DataMember.IsMe)?backPlaceMy : backPlaceOther)));
            }
            if (medals)
            {
                place.gameObject.SetActive(position > 3);
            }
            place.text = position.ToString();
        }

        public void UpdateInfo()
        {
            // Place is zero-based, so Place 0 is shown as position 1.
            SetPosition(DataMember.Place + 1);
            // An empty nick falls back to "Player_" followed by the player id.
            nick.text = DataMember.Nick.IsNullOrEmpty() ? ("Player_" + DataMember.PlayerId) : DataMember.Nick;
            score.text = DataMember.Score.ToFormatNumber(6, false);

            // The sibling index equals Place, so the rows sit in rank order under their parent.
            rectTransform.SetSiblingIndex((int)DataMember.Place);

            if (reward != null && rewards != null)
            {
                // The reward is looked up by the same one-based position.
                reward.text = rewards.GetByPlace(DataMember.Place + 1).GetAmountString(Payer);
            }

            if (backItem != null)
            {
                backItem.sprite = (DataMember.IsMe) ? backItemMy : backItemOther;
            }
            if (backResource != null)
            {
                backResource.sprite = (DataMember.IsMe) ? backResorceMy : backResourceOther;
            }
            if (backAvatar != null)
            {
                backAvatar.color = (DataMember.IsMe) ? colorBackAvaMy : colorBackAvaOther;
            }
            if (iconAvatar != null)
            {
                iconAvatar.color = (DataMember.IsMe) ? colorAvaMy : colorAvaOther;
            }
            if (nick != null)
            {
                nick.color = (DataMember.IsMe) ? colorNameMy : colorNameOther;
            }
        }

        public void Move(int index)
        {
        }
    }
}
