/*
 * Player statistics page. Each show sets a subtitle from the rank system and fills paired label
 * and value rows, where the row index fixes which statistic appears, pulling figures from the rank
 * system, resource data, farm data and loot box data. Closing returns to the base page.
 */
using System.Collections.Generic;
using CyreLor.FARM;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI
{
    /// <summary>
    /// Окно подробной статистики игрока
    /// </summary>
    public class WindowStat : Window
    {
        [SerializeField]
        private List<TextMeshProUGUI> labels = new List<TextMeshProUGUI>(), values = new List<TextMeshProUGUI>();
        [SerializeField]
        private List<Image> icons = new List<Image>();
        [SerializeField]
        private Button btnClose = null;
        [SerializeField]
        private TextMeshProUGUI subtitle = null;

        protected override void Init()
        {
            base.Init();
            if (Application.isPlaying == false)
            {
                return;
            }

            btnClose.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.Base); });
        }

        protected override void AfterShow(params object[] parameters)
        {
            if (Application.isPlaying == false)
            {
                return;
            }

            base.AfterShow(parameters);
            string format = "";
            // A level-specific title such as "playerLevel_5" is used when the localization has
            // that key; otherwise the generic "level" format is filled with the level number.
            if (this.Instance<ILocalization>(StaticType.Localization).TryLocalize("playerLevel_" + this.Instance<IRankSystem>(StaticType.RankSystem).Current.Level, out format) == false)
            {
                format = string.Format("level".Translate(), this.Instance<IRankSystem>(StaticType.RankSystem).Current.Level);
            }

            subtitle.SetText(format);
            // values is indexed alongside labels, so it needs at least as many entries; label rows
            // past index 11 are left untouched.
            for (int i = 0; i < labels.Count; i++)
            {
                // Each case pairs a localization key with its figure, so reordering the label rows
                // in the scene changes which statistic each row shows.
                switch (i)
                {
                    case 0:
                        labels[i].SetText("stat_level".Translate());
                        // The level is read again here, so this row matches the subtitle set
                        // above.
                        values[i].SetText(this.Instance<IRankSystem>(StaticType.RankSystem).Current.Level.ToString());
                        break;
                    case 1:
                        labels[i].SetText("stat_exp".Translate());
                        values[i].SetText(this.GetData<DataResource>(ReferenceType.Resources, "resources.experience").Value.ToString());
                        break;
                    case 2:
                        labels[i].SetText("stat_harvested".Translate());
                        // Harvests, swipes and opened plants are read from the farm data on every
                        // show, so the page reflects the counts at the moment it opens.
                        values[i].SetText(this.GetDatas<DataFarm>(ReferenceType.Farm).HarvestedTimes.ToString());
                        break;
                    case 3:
                        labels[i].SetText("stat_totalGold".Translate());
                        // Gold and seed totals go through ToFormatNumberFarm(4) rather than being
                        // printed raw like the counters.
                        values[i].SetText(this.GetData<DataResource>(ReferenceType.Resources, "resources.gold.total").Value.ToFormatNumberFarm(4));
                        break;
                    case 4:
                        labels[i].SetText("stat_totalSeeds".Translate());
                        values[i].SetText(this.GetData<DataResource>(ReferenceType.Resources, "resources.seeds.total").Value.ToFormatNumberFarm(4));
                        break;
                    case 5:
                        labels[i].SetText("stat_quests".Translate());
                        values[i].SetText("0");
                        break;
                    case 6:
                        labels[i].SetText("stat_swipes".Translate());
                        values[i].SetText(this.GetDatas<CyreLor.FARM.DataFarm>(ReferenceType.Farm).TotalSwipes.ToString());
                        break;
                    case 7:
                        labels[i].SetText("stat_gifts_sent".Translate());
                        values[i].SetText("0");
                        break;
                    case 8:
                        labels[i].SetText("stat_gifts_opened".Translate());
                        values[i].SetText("0");
                        break;
                    case 9:
                        labels[i].SetText("stat_hours".Translate());
                        // The value is cast to int before the integer division by 3600, so partial
                        // hours drop: 7199 gives 1.
                        values[i].SetText(((int)this.GetData<DataResource>(ReferenceType.Resources, "resources.time").Value / 3600).ToString());
                        break;
                    case 10:
                        labels[i].SetText("stat_plants".Translate());
                        values[i].SetText(this.GetDatas<CyreLor.FARM.DataFarm>(ReferenceType.Farm).OpenedPlants.ToString());
                        break;
                    case 11:
                        labels[i].SetText("stat_lootBoxes".Translate());
                        // The loot box count comes from the loot box data rather than the farm
                        // data used by the other farm rows.
                        values[i].SetText(this.GetDatas<CyreLor.FARM.DataLootBoxesFarm>(ReferenceType.LootBox).Total.ToString());
                        break;
                }
            }
        }
    }
}
