/*
 * Base for windows and UI items. It looks up the shared services through StaticType on every
 * access instead of caching them. It also offers helpers to read data collections, create items by
 * type and run an action after a delay on a coroutine. Awake and OnDestroy are empty virtual hooks
 * that subclasses override.
 */
using System;
using System.Collections;
using UnityEngine;

namespace CyreLor.UI
{
    /// <summary>
    /// Base of windows and UI items: shortcuts to the services they use.
    /// </summary>
    public class UIBase : MonoBehaviour
    {
        #region Fields
        private RectTransform rect;
        #endregion

        #region Properties
        /// <summary>
        /// The RectTransform is cached on first use; on an object with a plain Transform the cast
        /// gives null, so the lookup is repeated on each access.
        /// </summary>
        public RectTransform rectTransform => rect != null ? rect : rect = transform as RectTransform;
        protected IUI UI => StaticType.UI.Instance<IUI>();
        protected ITweenAnimation DOTween => StaticType.DOTween.Instance<ITweenAnimation>();
        protected ISounds Sounds => StaticType.Sounds.Instance<ISounds>();
        protected IResourcesLoader ResourcesLoader => StaticType.ResourcesLoader.Instance<IResourcesLoader>();
        /// <summary>
        /// The ProfileCommon service, fetched as IProfileCommon, is returned as IPayer, which
        /// compiles only because IProfileCommon provides IPayer.
        /// </summary>
        protected IPayer Payer => StaticType.ProfileCommon.Instance<IProfileCommon>();
        /// <summary>
        /// The main tutorial's data.
        /// </summary>
        protected DataTutorial DataTutorial => "tutorials.main".GetData<DataTutorial>(ReferenceType.Tutorials);
        #endregion

        #region Unity
        protected virtual void Awake()
        {
        }

        protected virtual void OnDestroy()
        {
        }
        #endregion

        #region Auxilary
        protected T GetDatas<T>(ReferenceType type) where T : DataCollection
        {
            return type.GetDatas<T>();
        }

        protected IUIItemRect Create(UIItemType type, Transform parent, params object[] parameters)
        {
            // An item type whose component does not implement IUIItemRect makes this cast throw
            // InvalidCastException.
            return (IUIItemRect)type.Create(parent, parameters);
        }

        /// <summary>
        /// Runs action after delay seconds, while this object is active.
        /// </summary>
        protected void DelayedAction(float delay, Action action)
        {
            // The coroutine belongs to this behaviour, so Unity stops it if the object is
            // deactivated or destroyed, and the action is then dropped rather than run later.
            StartCoroutine(Delayed(delay, action));
        }

        private IEnumerator Delayed(float delay, Action action)
        {
            // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the action waits.
            yield return new WaitForSeconds(delay);
            action();
        }
        #endregion
    }
}
