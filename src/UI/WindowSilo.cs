/*
 * Upgrade screen for the silo. Init fetches the silo data, subscribes UpdateUI to its level
 * purchases and lays out one item per level-up entry; each show and each bought level then refresh
 * the icon, texts, upgrade button and those items. Upgrading plays a sound chosen by the next
 * level and passes the payer to the silo data's Buy.
 */
using System.Collections.Generic;
using CyreLor.FARM;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI
{
    /// <summary>
    /// Окно склада
    /// </summary>
    public class WindowSilo : Window
    {
        [SerializeField]
        private Button btnClose = null, btnUpgrade = null;
        [SerializeField]
        private TextMeshProUGUI description = null, price = null, delta = null, status = null;
        [SerializeField]
        private Image iconPrice = null, iconMain = null;
        [SerializeField]
        private RectTransform levelsParent = null;

        [SerializeField, SoundMixerSelector(SoundMixer.UI, SoundMixer.Effect)]
        private int soundUpgrade = -1, soundLevelUp = -1;

        private DataSilos silos;
        private ISoundSettings soundSettings;
        private DataFarm farm;

        /// <summary>
        /// Both properties fetch their value on first use and cache it for later calls.
        /// </summary>
        private ISoundSettings SoundSettings => soundSettings == null ? soundSettings = GetComponent<SoundSettingsSimple>() : soundSettings;
        private DataFarm Farm => farm == null ? farm = this.GetDatas<DataFarm>(ReferenceType.Farm) : farm;

        private List<IUIItemRect> items = new List<IUIItemRect>();

        protected override void Init()
        {
            base.Init();
            if (Application.isPlaying == false)
            {
                return;
            }

            silos = this.GetDatas<DataSilos>(ReferenceType.Silos);
            silos.OnLevelBought += UpdateUI;
            btnClose.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.Base); });
            btnUpgrade.onClick.AddListener(() => { Upgrade(); });
            btnUpgrade.gameObject.SetActive(silos.MaxLevel == false);

            // j counts only level-up entries, so it indexes the created items here and items again
            // in UpdateUI; both loops must filter the same way for the indices to line up.
            int j = -1;
            IUIItemRect item = null;
            for (int i = 0; i < silos.Items.Count; i++)
            {
                if (silos.Items[i].Reference.LevelUp)
                {
                    j++;
                    item = this.Create(UIItemType.ItemSilo, levelsParent, items.Count, silos.Items[i]);
                    // Spacing grows with the index: x = 50 + (200 - (11 - j) * 5) * j, so j = 0,
                    // 1, 2 sit at 50, 200 and 360.
                    item.Rect.anchoredPosition = new Vector2(50 + (200 - ((11 - j) * 5)) * j, -75);
                    items.Add(item);
                }
            }
        }

        private void UpdateUI()
        {
            // Icon files are numbered from 1, so grade 0 loads the "_1" sprite; scale grows by
            // 0.04 per grade and reaches 1 at grade 10.
            this.iconMain.sprite = ResourcesLoader.Load<Sprite>(silos.Reference.SiloIconsPath + "_" + (silos.CurrentGrade + 1));
            this.iconMain.transform.localScale = new Vector3(0.6f + silos.CurrentGrade / 25f, 0.6f + silos.CurrentGrade / 25f, 1);

            description.SetText(string.Format("silo_description".Translate(), "<color=#00ff00ff>" + (silos.CurrentSilo.Reference.Period * 60).GetTimeString(2, false, false, false, false, false, true) + "</color>"));
            btnUpgrade.gameObject.SetActive(silos.MaxLevel == false);
            if (silos.MaxLevel == true)
            {
                delta.SetText("");
                status.SetText("silo_maxed".Translate());
            }
            else
            {
                delta.SetText("+" + (silos.NextSilo.Reference.Delta * 60).GetTimeString(1, false, false, false, false, false, true));
                // The rank must exceed the silo level by more than two, so silo level 4 needs rank
                // 7, the same number the requirement text shows as CurrentLevel + 3; the price
                // check must pass as well.
                btnUpgrade.interactable = (Farm.Rank.Current.Level > silos.CurrentLevel + 2) && silos.NextSilo.Reference.Price.Check(Payer, 1);
                if (Farm.Rank.Current.Level > silos.CurrentLevel + 2)
                {
                    status.SetText("silo_readyToUpgrade".Translate());
                }
                else
                {
                    status.SetText(string.Format("silo_levelRequirement".Translate(), silos.CurrentLevel + 3));
                }

                price.SetText(silos.NextSilo.Reference.Price.GetAmount(Payer, 1).ToFormatNumberFarm(3));
                iconPrice.sprite = ResourcesLoader.Load<Sprite>(silos.NextSilo.Reference.Price.Icon);
            }

            int j = -1;
            for (int i = 0; i < silos.Items.Count; i++)
            {
                if (silos.Items[i].Reference.LevelUp)
                {
                    j++;
                    items[j].Initialize(silos.Items[i], j);
                }
            }
        }

        private void Upgrade()
        {
            // The sound is chosen from the level about to be bought, so NextSilo is read before
            // Buy; no refresh happens here, since UpdateUI is wired to OnLevelBought.
            this.Sounds.Play(silos.NextSilo.Reference.LevelUp ? soundLevelUp : soundUpgrade);
            silos.Buy(Payer);
        }

        protected override void AfterShow(params object[] parameters)
        {
            if (Application.isPlaying == false)
            {
                return;
            }

            base.AfterShow(parameters);
            UpdateUI();
        }
    }
}
