/*
 * Pickup contract: picking up, dropping, and Interact with a unit controller returning a bool;
 * IPickUpSettings carries a name, impact type, interactor type and Settings for one pickup.
 */
using System;

namespace CyreLor
{
    public interface IPickUpItem : ISender, ISubscriber
    {
        void PickUp();
        void Drop();
        bool Interact(IUnitController unit);
    }
    public interface IPickUpSettings
    {
        string Name { get; }
        ImpactType Type { get; }
        BuffInteractorType InteractorType { get; }
        Settings Settings { get; }
    }
}
