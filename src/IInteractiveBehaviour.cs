/*
 * Contract for a usable scene object triggered by a player id; it can be made interactable,
 * highlighted, and sends messages.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IInteractiveBehaviour : ISender
    {
        string Name { get; }
        Transform Transform { get; }
        bool Interactable { get; set; }
        void Use(int playerId);
        void SetHighlighted(bool value);
    }
}
