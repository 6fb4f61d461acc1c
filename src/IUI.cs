/*
 * Static UI root: root transform, current page, a K value, the canvas and the referenced
 * resolution.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IUI : IStatic
    {
        Transform Root { get; }
        Page CurrentPage { get; }
        float K { get; }
        Canvas Canvas { get; }
        Vector2 ReferencedResolution { get; }
    }
}
