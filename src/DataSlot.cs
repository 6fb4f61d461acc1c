/*
 * A board slot's unit type and state; both setters log the change, then call Send for the slot's
 * and its collection's listeners.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// One board slot: the unit type it holds (null when empty) and the unit's state.
    /// </summary>
    public class DataSlot : Data
    {
        public string UnitId { get; private set; }
        public UnitState State { get; private set; }
        /// <summary>
        /// An empty slot gives null without looking the unit up in ReferenceType.Units.
        /// </summary>
        public DataUnit DataUnit => UnitId == null ? null : UnitId.GetData<DataUnit>(ReferenceType.Units);

        public void SetUnit(string unitId, UnitAction action)
        {
            UnitId = unitId;
            // A null unit hides the slot; any placed unit starts in Normal.
            State = unitId == null ? UnitState.Hidden : UnitState.Normal;
            Debug.LogFormat("Slot {0}: {1} {2}", Id, action, unitId);
            Send();
        }

        public void SetState(UnitState state)
        {
            State = state;
            Debug.LogFormat("Slot {0}: {1}", Id, state);
            Send();
        }

        public DataSlot(string id, IReference reference) : base(id, reference) { }
        public DataSlot(Dictionary<string, object> data) : base(data) { }
    }
}
