/*
 * Holds at most one dragged object between DragObject and DropObject. A new drag replaces the
 * previous one without notice.
 */
using UnityEngine;

namespace CyreLor.UI
{
    /// <summary>
    /// Remembers the object being dragged and hands it to the target it is dropped on.
    /// </summary>
    public class DragAndDropController : StaticBehaviour, IDragAndDropController
    {
        #region Properties

        public override StaticType StaticType => StaticType.DragAndDropController;
        public IDraggableObject Dragged { get; private set; }
        #endregion

        #region API

        public void DragObject(IDraggableObject draggableObject)
        {
            Dragged = draggableObject;
        }

        public void DropObject(IDroppableObject target)
        {
            IDraggableObject dragged = Dragged;
            // Dragged is cleared before the target is told, so every drop ends the drag even with
            // a null target. A target that starts a new drag inside OnDropObject keeps it.
            Dragged = null;
            if (dragged != null && target != null)
            {
                Debug.LogFormat("DragAndDrop: {0} dropped on {1}", dragged.Type, (target as Component)?.name);
                target.OnDropObject(dragged);
            }
        }
        #endregion
    }
}
