namespace CyreLor
{
    /// <summary>
    /// Reads the current value of a tweened property.
    /// </summary>
    public delegate T CyreLorGetter<T>();
}
