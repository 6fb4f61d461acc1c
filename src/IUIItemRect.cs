/*
 * UI item that also exposes its RectTransform.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IUIItemRect : IUIItem
    {
        RectTransform Rect { get; }
    }
}
