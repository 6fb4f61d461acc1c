/*
 * Static weapon stack: the base stack list, adding to the battle stack, mapping weapon ids to slot
 * ids and back, and a normalised stack.
 */
using System.Collections.Generic;

namespace CyreLor
{
    public interface IStackController : IStatic
    {
        List<StackItem> StackBase { get; }
        void AddToBattleStack(int weaponId);
        int GetSlotID(int weaponID);
        int GetWeaponID(int slotID);
        List<StackItem> NormaliseStack();
    }
}
