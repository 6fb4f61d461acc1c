/*
 * Top-right button bar that opens the crops, shop, daily bonus, tasks, rain bonus and settings
 * pages, shows the rain bonus multiplier and countdown, and plays a notification sound for shop
 * and daily alerts. Rain state is cached in bonusActiveRain by the bonus change handler and read
 * every frame by Update.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CyreLor.UI;

namespace CyreLor.UI
{
    /// <summary>
    /// Окно с кнопками "Магазин", "Погода".
    /// </summary>
    public class WindowTopRight : Window
    {
        [SerializeField]
        private Button btnCrops = null, btnShop = null, btnDaily = null, btnTasks = null, btnCloud = null, btnOffer = null, btnSettings = null;
        [SerializeField]
        private TextMeshProUGUI cloudValue = null, cloudTime = null;
        [SerializeField]
        private Image cloudTimeIcon = null;

        [SerializeField, SoundMixerSelector(SoundMixer.UI, SoundMixer.Effect)]
        private int soundNotification = -1;

        private DataTimeBonus bonusRain;
        /// <summary>
        /// Set only by UpdateCloudBonus; gates the per-frame countdown in Update.
        /// </summary>
        private bool bonusActiveRain;

        /// <summary>
        /// True once a notification has arrived, until the matching button is clicked.
        /// </summary>
        private bool ntfShopActive;
        private bool ntfDailyActive;

        protected override void Init()
        {
            if (Application.isPlaying == false)
            {
                return;
            }

            base.Init();
            // Clicking shop or daily clears its notification flag, so the next notification of
            // that kind plays the sound again.
            btnShop.onClick.AddListener(() => { ntfShopActive = false; this.Reaction(StaticType.UI, Message.RequestPage, Page.Shop); });
            btnDaily.onClick.AddListener(() => { ntfDailyActive = false; this.Reaction(StaticType.UI, Message.RequestPage, Page.DailyBonus); });
            btnCrops.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.Crops); });
            btnTasks.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.Tasks); });
            btnCloud.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.BonusCloud); });
            btnSettings.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.Settings); });
            bonusRain = this.GetData<DataTimeBonus>(ReferenceType.TimeBonuses, "timeBonuses.rain");
            bonusRain.OnChangedItem += UpdateCloudBonus;
            // Called once directly so the display matches a bonus that was already running before
            // any change event.
            UpdateCloudBonus();
        }

        private void UpdateCloudBonus()
        {
            if (bonusRain.Left.current > 0)
            {
                bonusActiveRain = true;
                // Bonus plus one gives the multiplier shown, so a bonus of 1 displays "2X".
                cloudValue.SetText(bonusRain.GetBonus(SettingName.Earning) + 1 + "X");
                cloudTimeIcon.gameObject.SetActive(true);
            }
            else
            {
                bonusActiveRain = false;
                cloudTimeIcon.gameObject.SetActive(false);
            }
        }

        private void Update()
        {
            if (Application.isPlaying == false)
            {
                return;
            }

            if (bonusActiveRain == true)
            {
                // Remaining time is truncated to int and reformatted every frame while the bonus
                // is active.
                cloudTime.SetText(((int)bonusRain.Left.current).GetTimeString(4, true));
            }
        }

        public override void Reaction(Message message, params object[] parameters)
        {
            base.Reaction(message, parameters);
            switch (message)
            {
                case Message.DailyNotification:
                    // The sound plays half a second later and only on the first notification since
                    // the flag was cleared; repeats just keep the flag set.
                    if (ntfDailyActive == false)
                    {
                        DelayedAction(0.5f, () => { this.Sounds.Play(soundNotification); });
                    }
                    ntfDailyActive = true;
                    break;
                case Message.ShopNotification:
                    if (ntfShopActive == false)
                    {
                        DelayedAction(0.5f, () => { this.Sounds.Play(soundNotification); });
                    }
                    ntfShopActive = true;
                    break;
            }
        }
    }
}
