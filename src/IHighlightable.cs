/*
 * Contract for a labelled object on a team, with a pivot transform, whose highlight is turned on
 * with a colour and off again; IsOn reports which state it is in.
 */
using UnityEngine;
namespace CyreLor
{
    //usually for 3D object
    public interface IHighlightable
    {
        string Label { get; }
        Transform Pivot { get; }
        int Team { get; }
        bool IsOn { get; }
        void On(Color color);
        void Off();
    }
}
