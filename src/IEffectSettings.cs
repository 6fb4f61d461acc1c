namespace CyreLor
{
    /// <summary>
    /// Effects of an object that play on EffectRequest for their EffectTarget.
    /// </summary>
    public interface IEffectSettings : ISubscriber
    {
    }
}
