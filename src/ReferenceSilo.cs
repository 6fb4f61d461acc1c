namespace CyreLor
{
    /// <summary>
    /// One silo upgrade: its storage period and the minutes it adds (Delta), its price, and whether
    /// it raises the silo's level.
    /// </summary>
    public class ReferenceSilo : Reference
    {
        public bool LevelUp { get; set; }
        public int Period { get; set; }
        public int Delta { get; set; }
        public ReferencePriceResource Price { get; set; }
    }
}
