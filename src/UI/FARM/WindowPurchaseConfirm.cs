/*
 * Confirms a shop purchase. AfterShow takes the item from parameter 0 and the page to return to
 * from parameter 1. The action button buys the item and then returns to that page; the close
 * button returns without buying.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI.FARM
{
    public class WindowPurchaseConfirm : Window
    {
        [SerializeField] private Button btnClose;
        [SerializeField] private Button btnAction;

        private CyreLor.FARM.IShopItemData data;
        private Page backTo;

        protected override void Init()
        {if (!Application.isPlaying) return;
            base.Init();
            btnAction.onClick.AddListener(Action);
        }


        protected override void AfterShow(params object[] parameters)
        {
            base.AfterShow(parameters);
            // Existing listeners are removed before adding the new one, so repeated shows do not
            // stack handlers with stale return pages.
            btnClose.onClick.RemoveAllListeners();
            backTo = parameters.Get<Page>(1);
            btnClose.onClick.AddListener(() => ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, backTo));
            data = parameters.Get<CyreLor.FARM.IShopItemData>(0);
        }

        private void Action()
        {
            data.Buy(Payer, true);
            // The return page is requested after Buy whatever the purchase outcome.
            ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, backTo);
        }
    }
}
