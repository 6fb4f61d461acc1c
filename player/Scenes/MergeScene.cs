using CyreLor;
using CyreLor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// The merge game: the common services, the ads, the drag-and-drop controller, the board window
    /// on Page.Base, the shop window on Page.Shop (its no-slot caption with its text, ads prices
    /// paid on "rewardedVideo") and the item prefabs, with the Config/Merge units and slots.
    /// </summary>
    public static class MergeScene
    {
        public static void Build(Session session)
        {
            BaseScene.Build(session);
            StaticType.References.Instance<ReferencesContainer>().Folders.Add("Config/Merge");
            StaticType.Localization.Instance<Localization>().Folders.Add("Localization/Merge");
            ServicesScene.AddAds();
            BaseScene.Add<DragAndDropController>(BaseScene.Services);
            BaseScene.Window<WindowBoardMergeGame>(Page.Base);
            var shop = BaseScene.Set(BaseScene.Window<WindowShopMergeGame>(Page.Shop), "priceAds", new ReferencePriceAds { PlacementId = "rewardedVideo" });
            BaseScene.Add<TextMeshProUGUI>(shop.transform.Find("noSlotCaption"), "text").text = "merge_no_free_slot".Translate();

            var card = BaseScene.Prefab<ItemShopUnitMergeGames>("ItemShopUnit");
            foreach (var sprite in new[] { "imgGoldPriceButton", "imgGemPriceButton", "imgADSPriceButton", "imgUnavailableButton" })
            {
                BaseScene.Set(card, sprite, Resources.Load<Sprite>("UI/" + sprite));
            }
            BaseScene.Prefab<DropRelay>("ItemSlot").gameObject.AddComponent<ItemSlotMergeGames>();
            BaseScene.Prefab<DropRelay>("ItemSpawn").gameObject.AddComponent<ItemSpawnMergeGames>();
            BaseScene.Prefab<ItemSlotsRowMergeGames>("ItemSlotsRow");
            BaseScene.Prefab<ItemUnitMergeGames>("ItemUnit");
            BaseScene.Set(BaseScene.Prefab<ItemPriceView>("ItemPriceViewUnit"), "itemType", UIItemType.ItemPriceViewUnit);
            BaseScene.Prefab<ItemRequirementViewMergeGames>("ItemRequirement");
            BaseScene.Prefab<ItemCharacterView>("ItemCharacterView");
            BaseScene.Prefab<ItemSpinMergeGames>("ItemSpin");
            BaseScene.Prefab<ItemSpecialGiftMergeGames>("ItemSpecialGift");
            BaseScene.Prefab<ItemSpecButtonMergeGames>("ItemSpecButton");
        }
    }

    /// <summary>
    /// Stands in for the prefab's EventTrigger (Drop -> OnDrop) on the slot and spawn items.
    /// </summary>
    public class DropRelay : MonoBehaviour, IDropHandler
    {
        public void OnDrop(PointerEventData eventData)
        {
            GetComponent<ItemSlotMergeGames>()?.OnDrop();
            GetComponent<ItemSpawnMergeGames>()?.OnDrop();
        }
    }
}
