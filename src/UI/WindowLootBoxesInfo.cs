/*
 * Shows drop chances per rarity for the common and golden loot boxes. Each show labels both rarity
 * columns from the Rare enum and fills the value columns from the first four reward entries of the
 * two loot box references, printing each raw weight with a percent sign. Closing returns to the
 * crops page.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI
{
    /// <summary>
    /// Окно информации о шансе выпадения призов из лутбоксов
    /// </summary>
    public class WindowLootBoxesInfo : Window
    {
        /// <summary>
        /// Order matters: row i of each text list is labelled from the member with value i, so rows
        /// follow Common, Uncommon, Rare, Legendary.
        /// </summary>
        private enum Rare
        {
            Common,
            Uncommon,
            Rare,
            Legendary
        }

        [SerializeField]
        private List<TextMeshProUGUI> commonTexts = new List<TextMeshProUGUI>();
        [SerializeField]
        private List<TextMeshProUGUI> goldenTexts = new List<TextMeshProUGUI>();
        [SerializeField]
        private List<TextMeshProUGUI> commonValues = new List<TextMeshProUGUI>();
        [SerializeField]
        private List<TextMeshProUGUI> goldenValues = new List<TextMeshProUGUI>();
        [SerializeField]
        private Button btnClose = null;

        protected override void Init()
        {
            base.Init();
            if (Application.isPlaying == false)
            {
                return;
            }

            btnClose.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.Crops); });
        }

        protected override void AfterShow(params object[] parameters)
        {
            if (Application.isPlaying == false)
            {
                return;
            }

            base.AfterShow(parameters);

            for (int i = 0; i < commonTexts.Count; i++)
            {
                // The enum name is lowercased into the key, so row 1 becomes
                // "plantRarity_uncommon"; goldenTexts is indexed by the commonTexts count and
                // needs at least as many entries.
                commonTexts[i].SetText(("plantRarity_" + ((Rare)i).ToString().ToLower()).Translate());
                goldenTexts[i].SetText(("plantRarity_" + ((Rare)i).ToString().ToLower()).Translate());
            }

            // Only reward entries 0 to 3 are read, so each value list may hold at most four
            // labels; row i shows entry i's Weight as given, so a weight of 25 prints "25%" with
            // no scaling.
            List<ReferenceRewardWeight> weights = new List<ReferenceRewardWeight>();
            weights.Add(this.GetRef<ReferenceLootBox>(ReferenceType.LootBox, "lootBox.common").Rewards.Items[0]);
            weights.Add(this.GetRef<ReferenceLootBox>(ReferenceType.LootBox, "lootBox.common").Rewards.Items[1]);
            weights.Add(this.GetRef<ReferenceLootBox>(ReferenceType.LootBox, "lootBox.common").Rewards.Items[2]);
            weights.Add(this.GetRef<ReferenceLootBox>(ReferenceType.LootBox, "lootBox.common").Rewards.Items[3]);
            for (int i = 0; i < commonValues.Count; i++)
            {
                commonValues[i].SetText(weights[i].Weight + "%");
            }

            // The same list is reused for the golden box, so it is emptied before the next four
            // entries go in.
            weights.Clear();
            weights.Add(this.GetRef<ReferenceLootBox>(ReferenceType.LootBox, "lootBox.golden").Rewards.Items[0]);
            weights.Add(this.GetRef<ReferenceLootBox>(ReferenceType.LootBox, "lootBox.golden").Rewards.Items[1]);
            weights.Add(this.GetRef<ReferenceLootBox>(ReferenceType.LootBox, "lootBox.golden").Rewards.Items[2]);
            weights.Add(this.GetRef<ReferenceLootBox>(ReferenceType.LootBox, "lootBox.golden").Rewards.Items[3]);
            for (int i = 0; i < goldenValues.Count; i++)
            {
                goldenValues[i].SetText(weights[i].Weight + "%");
            }
        }
    }
}
