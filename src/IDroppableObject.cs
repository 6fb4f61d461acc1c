namespace CyreLor
{
    /// <summary>
    /// A target that takes the dragged object.
    /// </summary>
    public interface IDroppableObject
    {
        void OnDropObject(IDraggableObject draggableObject);
    }
}
