namespace CyreLor
{
    /// <summary>
    /// The merge board's slots and the number of spawn points.
    /// </summary>
    public class ReferenceSlots : ReferenceCollection
    {
        public int Spawns { get; set; }
    }
}
