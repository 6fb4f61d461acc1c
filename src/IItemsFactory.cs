/*
 * Factory that builds UI items under a parent transform, either untyped from a UI item type or as
 * a typed result chosen by a UI item type or an option element, each call taking free-form extra
 * parameters.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IItemsFactory : IFactory
    {
        IUIItem Create(UIItemType type, Transform parent, params object[] parameters);
        T Create<T>(UIItemType type, Transform parent, params object[] parameters) where T : IUIItem;
        T Create<T>(OptionElement type, Transform parent, params object[] parameters) where T : IUIItem;
    }
}
