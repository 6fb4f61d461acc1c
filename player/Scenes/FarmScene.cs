using System.Collections.Generic;
using System.Linq;
using CyreLor;
using CyreLor.UI;
using CyreLor.UI.FARM;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// The farm game: the common services, the rank system, the bonus summary, the ads and the
    /// purchases; the top-right, sun and popups windows on Page.Base and the other farm windows on
    /// their pages; the item prefabs (ItemShop, ItemPickPlant, ItemPopup, ItemSilo); a plant slot
    /// (Slot, SlotAnimations); with the Config/Farm data and Localization/Farm texts.
    /// </summary>
    public static class FarmScene
    {
        /// <summary>
        /// The base scene is built first, and everything below adds to it.
        /// </summary>
        public static void Build(Session session)
        {
            BaseScene.Build(session);
            // Both folders must be added before any text or language is looked up. Localization
            // caches its language and texts on first use and does not reread its folders. A later
            // folder overrides keys of earlier ones, so Farm texts win over the base texts.
            StaticType.References.Instance<ReferencesContainer>().Folders.Add("Config/Farm");
            StaticType.Localization.Instance<Localization>().Folders.Add("Localization/Farm");
            // New clips are appended after any already present. On an empty list click is 0,
            // scoreUp 1, levelUp 2 and popup 3. These are the numbers given to the sound fields
            // below.
            StaticType.Sounds.Instance<Sounds>().Clips.AddRange(new[] { "click", "scoreUp", "levelUp", "popup" }.Select(x => Resources.Load<AudioClip>("Sounds/" + x)));
            BaseScene.Add<RankSystem>(BaseScene.Services);
            BaseScene.Add<SummaryInfo>(BaseScene.Services);
            BaseScene.Add<UnityPurchasingAPI>(BaseScene.Services);
            ServicesScene.AddAds();

            BaseScene.Set(BaseScene.Window<WindowTopRight>(Page.Base), "soundNotification", 3);
            BaseScene.Set(BaseScene.Set(BaseScene.Window<WindowSun>(Page.Base), "soundActivated", 2), "soundDeactivated", 3);
            BaseScene.Set(BaseScene.Set(BaseScene.Window<WindowPopups>(Page.Base), "soundPopup", 3), "soundLevelUp", 2);
            BaseScene.Window<WindowSettingsFarm>(Page.Settings);
            Text(BaseScene.Window<WindowLanguage>(Page.Language).transform.Find("buttonPrefab"), "text");
            var stat = BaseScene.Window<WindowStat>(Page.Stat);
            // Creates label[0]..label[11] and value[0]..value[11].
            BaseScene.Set(stat, "labels", Texts(stat.transform, "label", 12));
            BaseScene.Set(stat, "values", Texts(stat.transform, "value", 12));
            BaseScene.Set(BaseScene.Set(BaseScene.Window<WindowSilo>(Page.Silo), "soundUpgrade", 1), "soundLevelUp", 2);
            BaseScene.Window<WindowMarket>(Page.Market);
            // The same window type serves two pages, so it is renamed. Paths are resolved by the
            // first child with a matching name, and a second window with the same name could not
            // be reached.
            BaseScene.Set(BaseScene.Window<WindowMarket>(Page.NextSeason), "nextSeason", true).name = "WindowNextSeason";
            BaseScene.Set(BaseScene.Set(BaseScene.Window<WindowNewSeasonBonus>(Page.NextSeasonBonus), "soundScoreUp", 1), "soundMarket", 3);
            BaseScene.Window<WindowPickPlant>(Page.PickPlant).transform.Find("itemsParent").gameObject.AddComponent<GridLayoutGroup>().cellSize = new Vector2(200, 250);
            BaseScene.Window<WindowPurchaseConfirm>(Page.PurchaseConfirm);
            var info = BaseScene.Window<WindowLootBoxesInfo>(Page.LootBoxesInfo);
            // Creates four lists of four texts each, such as commonTexts[0]..commonTexts[3].
            foreach (var list in new[] { "commonTexts", "goldenTexts", "commonValues", "goldenValues" })
            {
                BaseScene.Set(info, list, Texts(info.transform, list, 4));
            }
            BaseScene.Window<WindowShopFarm>(Page.Shop);
            // Renamed for the same reason as WindowNextSeason: so that its path differs from the
            // Shop window's.
            BaseScene.Set(BaseScene.Window<WindowShopFarm>(Page.Crops), "page", Page.Crops).name = "WindowCrops";
            BaseScene.Window<WindowTutorial>(Page.Tasks);

            var shop = BaseScene.Set(BaseScene.Prefab<ItemShop>(), "soundClick", 0);
            foreach (var name in new[] { "crown", "textBloxker" })
            {
                shop.transform.Find(name).gameObject.SetActive(false);
            }
            BaseScene.Prefab<ItemPickPlant>();
            BaseScene.Prefab<ItemPopup>();
            BaseScene.Prefab<ItemSilo>();
            BaseScene.Add<SlotAnimations>(BaseScene.Canvas, "Slot");
        }

        private static TextMeshProUGUI Text(Transform parent, string name)
        {
            return BaseScene.Add<TextMeshProUGUI>(parent, name);
        }

        private static List<TextMeshProUGUI> Texts(Transform parent, string name, int count)
        {
            // Texts(p, "value", 3) gives value[0], value[1] and value[2], in that order.
            return Enumerable.Range(0, count).Select(i => Text(parent, name + "[" + i + "]")).ToList();
        }
    }
}
