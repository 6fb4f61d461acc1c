namespace CyreLor
{
    /// <summary>
    /// Remembers the dragged object and hands it to a drop target (StaticType.DragAndDropController).
    /// </summary>
    public interface IDragAndDropController : IStatic
    {
        void DragObject(IDraggableObject draggableObject);
        void DropObject(IDroppableObject target);
    }
}
