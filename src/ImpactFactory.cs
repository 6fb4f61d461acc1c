namespace CyreLor
{
    /// <summary>
    /// Makes the impact of an ImpactType carrying a pickup's settings.
    /// </summary>
    public static class ImpactFactory
    {
        public static IImpact CreateImpact(ImpactType type, Settings settings)
        {
            return new Impact(type, settings);
        }
    }
}
