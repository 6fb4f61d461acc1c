/*
 * Lists the languages the localization service reports as available, one button each, and switches
 * to the one picked. Buttons are pooled across shows: the scene's prefab button serves as the
 * first entry, and further ones are cloned beside it and rebound to their index in langs. Picking
 * a language or closing both request the settings page.
 */
using CyreLor.UI;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CyreLor.UI
{
    /// <summary>
    /// Окно установок языка локализации
    /// </summary>
    public class WindowLanguage : Window
    {
        [SerializeField]
        private Button buttonPrefab = null;
        [SerializeField]
        private Button btnClose = null;

        private List<Button> buttons = new List<Button>();
        private List<SystemLanguage> langs = new List<SystemLanguage>();

        protected override void Init()
        {
            base.Init();
            if (Application.isPlaying == false)
            {
                return;
            }

            btnClose.onClick.AddListener(() => { this.Reaction(StaticType.UI, Message.RequestPage, Page.Settings); });
        }

        protected override void AfterShow(params object[] parameters)
        {
            if (Application.isPlaying == false)
            {
                return;
            }

            base.AfterShow(parameters);
            langs = this.Instance<ILocalization>(StaticType.Localization).GetAvailableLanguages();
            // The prefab itself is the first button, so the pool is seeded with it on the first
            // show.
            if (buttons.Count == 0)
            {
                buttons.Add(buttonPrefab);
            }

            Button button = null;
            for (int i = 0; i < langs.Count; i++)
            {
                if (buttons.Count > i)
                {
                    button = buttons[i];
                }
                else
                {
                    button = Instantiate(buttonPrefab.gameObject, buttonPrefab.transform.parent).GetComponent<Button>();
                    buttons.Add(button);
                }

                // Copying the loop counter gives each click handler its own fixed index instead of
                // the counter's final value.
                int index = i;
                button.transform.GetChild(0).GetComponent<TextMeshProUGUI>().SetText(("language_" + langs[i]).Translate());
                // Old listeners are cleared so that repeated shows don't stack several handlers on
                // one button.
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() => { OnPick(index); });
            }
        }

        private void OnPick(int i)
        {
            // langs holds the list from the latest show, so the index matches the label the button
            // was given.
            this.Instance<ILocalization>(StaticType.Localization).SetSystemLanguage(langs[i]);
            this.Reaction(StaticType.UI, Message.RequestPage, Page.Settings);
        }
    }
}
