using System.Collections.Generic;
using UnityEngine;

namespace CyreLor.UI
{
    /// <summary>
    /// A window of the UI: shown while one of its pages is, hidden otherwise. Init runs once, on
    /// Start or on the first show, before AfterShow; AfterShow gets the page request's parameters.
    /// The UI service relays its messages to every window under its root.
    /// </summary>
    public class Window : UIBase, ISubscriber
    {
        #region Fields
        [SerializeField] private List<Page> pages = new List<Page>();

        private bool initialized;
        #endregion

        #region Properties
        public string Description { get; set; }
        public List<Page> Pages => pages;
        public bool IsShown => gameObject.activeSelf;
        #endregion

        #region Public
        public virtual void Reaction(Message message, params object[] parameters)
        {
        }

        public void Show(params object[] parameters)
        {
            gameObject.SetActive(true);
            Initialize();
            AfterShow(parameters);
        }

        public void Hide(params object[] parameters)
        {
            gameObject.SetActive(false);
            AfterHide(parameters);
        }
        #endregion

        #region Virtual
        protected virtual void Start()
        {
            Initialize();
        }

        protected virtual void Initialize()
        {
            if (initialized) return;
            initialized = true;
            Init();
        }

        protected virtual void Init()
        {
        }

        protected virtual void AfterShow(params object[] parameters)
        {
        }

        protected virtual void AfterHide(params object[] parameters)
        {
        }
        #endregion
    }
}
