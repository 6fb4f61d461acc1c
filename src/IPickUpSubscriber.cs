namespace CyreLor
{
    /// <summary>
    /// A child of a pickup that listens to it (PickedUp, EffectRequest).
    /// </summary>
    public interface IPickUpSubscriber : ISubscriber
    {
    }
}
