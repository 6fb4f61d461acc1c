using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI
{
    /// <summary>
    /// Page.ServerData: the cloud and the local summaries (login, level, hard currency) side by
    /// side; the player keeps one of them (ServerClick / LocalClick to the UI service).
    /// </summary>
    public class WindowServerData : Window
    {
        [SerializeField]
        private Button btnServer = null, btnLocal = null;
        [SerializeField]
        private TextMeshProUGUI server = null, local = null;

        protected override void Init()
        {
            base.Init();
            btnServer.onClick.AddListener(() => this.Reaction(StaticType.UI, Message.ServerClick));
            btnLocal.onClick.AddListener(() => this.Reaction(StaticType.UI, Message.LocalClick));
        }

        protected override void AfterShow(params object[] parameters)
        {
            base.AfterShow(parameters);
            server.SetText(Summary(parameters.Get<Dictionary<string, object>>(0)));
            local.SetText(Summary(parameters.Get<Dictionary<string, object>>(1)));
        }

        private static string Summary(Dictionary<string, object> data)
        {
            return string.Join("\n", data.Select(x => x.Key.Translate() + ": " + x.Value));
        }
    }
}
