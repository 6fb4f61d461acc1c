namespace CyreLor.FARM
{
    /// <summary>
    /// A farm slot; Group picks the plants it takes.
    /// </summary>
    public class ReferenceSlotFarm : Reference
    {
        public int Group { get; set; }
    }
}
