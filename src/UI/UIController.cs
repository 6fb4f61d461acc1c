using System.Collections.Generic;
using UnityEngine;

namespace CyreLor.UI
{
    /// <summary>
    /// The UI service (StaticType.UI) on the canvas: shows the windows of one page at a time.
    /// RequestPage(page, parameters...) hides the shown page's windows and shows the new page's,
    /// handing them the request's parameters, then sends SetPage; every other message goes on to
    /// the subscribers, the windows under the root among them.
    /// </summary>
    public class UIController : StaticBehaviour, IUI
    {
        #region Fields
        [SerializeField] private Page startPage = Page.Base;
        [SerializeField] private Vector2 referencedResolution = new Vector2(1080, 1920);

        private Canvas canvas;
        #endregion

        #region Properties
        public override StaticType StaticType => StaticType.UI;
        public Transform Root => transform;
        public Page CurrentPage { get; private set; } = Page.None;
        public float K => Screen.width / referencedResolution.x;
        public Canvas Canvas => canvas != null ? canvas : canvas = GetComponent<Canvas>();
        public Vector2 ReferencedResolution => referencedResolution;
        #endregion

        #region Unity
        private void Start()
        {
            if (CurrentPage == Page.None) RequestPage(startPage);
        }
        #endregion

        #region Public
        public override void Reaction(Message message, params object[] parameters)
        {
            if (message == Message.RequestPage)
            {
                RequestPage(parameters);
                return;
            }
            Windows.ForEach(AddSubscriber);
            Event(message, parameters);
        }
        #endregion

        #region Auxilary
        private List<Window> Windows => new List<Window>(Root.GetComponentsInChildren<Window>(true));

        /// <summary>
        /// The first Page parameter is the page; all of them go to AfterShow/AfterHide.
        /// </summary>
        private void RequestPage(params object[] parameters)
        {
            Page page = parameters.Get<Page>(0);
            Debug.LogFormat("UI: page {0} -> {1}", CurrentPage, page);
            var windows = Windows;
            foreach (var window in windows)
            {
                AddSubscriber(window);
                if (window.IsShown && !window.Pages.Contains(page)) window.Hide(parameters);
            }
            CurrentPage = page;
            foreach (var window in windows)
            {
                if (window.Pages.Contains(page)) window.Show(parameters);
            }
            Event(Message.SetPage, parameters);
        }
        #endregion
    }
}
