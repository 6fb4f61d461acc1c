/*
 * Creates UI items from a serialized list of prefabs. The UIItemType overloads take the first
 * prefab whose IUIItem component reports that type, and the OptionElement overload takes the first
 * prefab whose object name equals the enum's name. Each overload ends in the private Create, which
 * instantiates the prefab under the parent, activates the copy and passes the parameters to its
 * Initialize. When no prefab matches, an error is logged and null comes back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor.UI
{
    /// <summary>
    /// The items factory (StaticType.ItemsFactory): instantiates the prefab registered for an item
    /// type (the prefab's IUIItem.ItemType, or its name for an OptionElement) under the parent and
    /// hands the parameters to its Initialize.
    /// </summary>
    public class ItemsFactory : StaticBehaviour, IItemsFactory
    {
        #region Fields
        [SerializeField] private List<GameObject> prefabs = new List<GameObject>();
        #endregion

        #region Properties
        public override StaticType StaticType => StaticType.ItemsFactory;
        public List<GameObject> Prefabs => prefabs;
        #endregion

        #region Public
        public IUIItem Create(UIItemType type, Transform parent, params object[] parameters)
        {
            // Prefabs without an IUIItem are skipped, and if two prefabs report the same type, the
            // earlier one in the list wins; the type's name is used only in the error message.
            return Create(prefabs.Find(x => x.GetComponent<IUIItem>() != null && x.GetComponent<IUIItem>().ItemType == type), type.ToString(), parent, parameters);
        }

        public T Create<T>(UIItemType type, Transform parent, params object[] parameters) where T : IUIItem
        {
            // If the created component is not a T, the cast throws InvalidCastException.
            return (T)Create(type, parent, parameters);
        }

        public T Create<T>(OptionElement type, Transform parent, params object[] parameters) where T : IUIItem
        {
            return (T)Create(prefabs.Find(x => x.name == type.ToString()), type.ToString(), parent, parameters);
        }
        #endregion

        #region Auxilary
        private IUIItem Create(GameObject prefab, string type, Transform parent, object[] parameters)
        {
            if (prefab == null)
            {
                Debug.LogErrorFormat("ItemsFactory: no prefab for '{0}'", type);
                return null;
            }
            GameObject item = Instantiate(prefab, parent);
            // The copy is activated before Initialize, so a prefab saved inactive still shows, and
            // its Awake and OnEnable have already run when Initialize is called.
            item.SetActive(true);
            IUIItem result = item.GetComponent<IUIItem>();
            result.Initialize(parameters);
            return result;
        }
        #endregion
    }
}
