/*
 * Drives the main menu. It shows the current level name and shows the remove-ads button only while
 * the purchase named by dataPurchaseAdsId has a count of zero. Each of the three wired buttons
 * sends a page request to the UI. The same refresh runs again on every showing, so the label and
 * the button follow changes made while the window was hidden.
 */
using CyroNor.Snippets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI.SPLAT
{
    public class WindowMain : Window
    {
        [SerializeField] private TextMeshProUGUI textLevel;
        [SerializeField] private Button btnChest;
        [SerializeField] private Button btnCC;
        [SerializeField] private Button btnScores;
        [SerializeField] private Button btnSelect;
        [SerializeField] private Button btnNoAdds;
        [SerializeField] private string dataPurchaseAdsId = "cyronor.rollandsplat.removeads";

        private DataPurchase dataPurchaseAds;

        protected override void Init()
        {
            // Outside play mode, as in the editor, setup stops here before any data lookup or
            // listener wiring.
            if (!Application.isPlaying)
                return;
            base.Init();
            // The purchase record is fetched on first use and then reused, and Init and AfterShow
            // share it.
            if (dataPurchaseAds == null)
            {
                dataPurchaseAds = dataPurchaseAdsId.GetData<DataPurchase>(ReferenceType.Purchases);
            }
            btnNoAdds.gameObject.SetActive(dataPurchaseAds.Count == 0);
            textLevel.SetText($"{"main_level".Translate()} {ReferenceType.Scenes.GetDatas<DataLevelsSplat>().CurrentLevelName}");

            #region Buttons

            btnSelect.onClick.AddListener(() => StaticType.UI.Reaction(Message.RequestPage, Page.Inventory));
            btnChest.onClick.AddListener(() => StaticType.UI.Reaction(Message.RequestPage, Page.Daily));
            btnNoAdds.onClick.AddListener(() => StaticType.UI.Reaction(Message.RequestPage, Page.NoAds, Page.Base));

            #endregion
        }
        protected override void AfterShow(params object[] parameters)
        {
            base.AfterShow(parameters);
            if (dataPurchaseAds == null)
            {
                dataPurchaseAds = dataPurchaseAdsId.GetData<DataPurchase>(ReferenceType.Purchases);
            }
            btnNoAdds.gameObject.SetActive(dataPurchaseAds.Count == 0);
            textLevel.SetText($"{"main_level".Translate()} {ReferenceType.Scenes.GetDatas<DataLevelsSplat>().CurrentLevelName}");
        }
    }
}
