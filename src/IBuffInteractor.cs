namespace CyreLor
{
    /// <summary>
    /// The part of a unit that takes impacts of its BuffInteractorType.
    /// </summary>
    public interface IBuffInteractor
    {
        BuffInteractorType Type { get; }
        void Interact(IImpact impact);
    }
}
