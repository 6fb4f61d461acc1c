namespace CyreLor
{
    /// <summary>
    /// A plant: its slot group, name, income and how its images are laid out and animated.
    /// </summary>
    public class ReferencePlant : Reference
    {
        public int Group { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        /// <summary>
        /// Gold a slot of this plant earns each Interval seconds.
        /// </summary>
        public double Profit { get; set; }
        public double Interval { get; set; }
        public SeedsImageDensity SeedsDensity { get; set; }
        public SeedsImageAnimation SeedsAnimation { get; set; }
        public float SeedsScale { get; set; }
        public float SpriteAnimationPower { get; set; }
        public float SeedsAnimationSpeed { get; set; }
    }
}
