/*
 * Settings hub whose buttons request the stats, language or base page, or ask the UI to restore
 * purchases. The stats and language requests also pass the settings page as a second argument.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI
{
    /// <summary>
    /// Окно установок
    /// </summary>
    public class WindowSettingsFarm : Window
    {
        [SerializeField]
        private Button btnClose = null, btnLanguage = null, btnStat = null, btnPurchases = null;

        protected override void Init()
        {
            // Base initialization runs even in edit mode; only the button wiring is limited to
            // play mode.
            base.Init();
            if (Application.isPlaying == false)
            {
                return;
            }

            btnStat.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.Stat, Page.Settings); });
            btnClose.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.Base); });
            btnPurchases.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RestoreTransactions); });
            btnLanguage.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.Language, Page.Settings); });
        }

        /// <summary>
        /// Showing adds nothing beyond the base behaviour, and even that is skipped outside play
        /// mode.
        /// </summary>
        protected override void AfterShow(params object[] parameters)
        {
            if (Application.isPlaying == false)
            {
                return;
            }

            base.AfterShow(parameters);
        }
    }
}
