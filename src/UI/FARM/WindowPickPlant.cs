/*
 * Builds the plant picker for one farm slot. AfterShow takes the slot from parameter 0 and
 * destroys the previous grid items. It collects the plants whose group matches the slot's group
 * and creates one ItemPickPlant per plant. At least six cells are always filled, with null-plant
 * items as padding. The title names the group's category.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

namespace CyreLor.UI.FARM
{
    public class WindowPickPlant : Window
    {
        [SerializeField] private RectTransform itemsParent;
        [SerializeField] private Button btnClose;
        [SerializeField] private TextMeshProUGUI title;
        /// <summary>
        /// Group of the slot passed to the latest AfterShow; it is used both to filter plants and
        /// to choose the title.
        /// </summary>
        private int group;

        protected override void Init()
        {if (!Application.isPlaying) return;
            base.Init();
            btnClose.onClick.AddListener(() => ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, Page.Base));
        }

        private void Clear()
        {
            foreach (Transform child in itemsParent)
            {
                Destroy(child.gameObject);
            }
            // Also clears the list of created items so it matches the emptied parent.
            slots.Clear();
        }

        protected override void AfterShow(params object[] parameters)
        {
            base.AfterShow();
            Clear();

            group = parameters.Get<CyreLor.FARM.DataSlotFarm>(0).Reference.Group;

            List<DataPlant> plantList = new List<DataPlant>();
            DataPlants plants = ExtensionsBase.GetDatas<DataPlants>(ReferenceType.Plants);
            for (int i = 0; i < plants.Items.Count; i++)
            {
                if(plants.Items[i].Reference.Group == group)
                    plantList.Add(plants.Items[i]);
            }

            // With 4 matching plants, 6 items are made and the last two get null; with 8 plants, 8
            // are made.
            for (int i = 0; i < Mathf.Max(6, plantList.Count); i++)
            {
                IUIItem item = UIItemType.ItemPickPlant.Create(itemsParent, i < plantList.Count ? plantList[i] : null,
                    parameters.Get<CyreLor.FARM.DataSlotFarm>(0), Page.PickPlant, itemsParent.GetComponent<GridLayoutGroup>().cellSize);
                slots.Add(item);
            }

            
            // Maps group to a category key: 0–2 → 0, 3–5 → 1, 6–7 → 2, 8 and above → 3; negative
            // groups also fall into 0.
            title.SetText(string.Format("pickPlant_Title".Translate(), ("plantGroup." + (group < 3 ? 0 : group < 6 ? 1 : group < 8 ? 2 : 3)).Translate().ToLower()));
        }

        private List<IUIItem> slots = new List<IUIItem>();

        protected override void AfterHide(params object[] parameters)
        {
            base.AfterHide(parameters);
        }
    }
}
