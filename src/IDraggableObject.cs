namespace CyreLor
{
    /// <summary>
    /// Something the drag-and-drop controller can carry.
    /// </summary>
    public interface IDraggableObject
    {
        DraggableObjectType Type { get; }
    }
}
