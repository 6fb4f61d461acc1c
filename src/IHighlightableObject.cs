namespace CyreLor
{
    //usually for 2d ui
    public interface IHighlightableObject
    {
        /// <summary>
        /// UI-side counterpart of IHighlightable, switched by a flag with no colour.
        /// </summary>
        void SetHighlighted(bool value);
    }
}
