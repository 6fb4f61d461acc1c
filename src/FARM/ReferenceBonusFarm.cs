namespace CyreLor.FARM
{
    /// <summary>
    /// A permanent bonus of the farm; SlotAttachment bonuses change the slot Slot names.
    /// </summary>
    public class ReferenceBonusFarm : Reference
    {
        public bool SlotAttachment { get; set; }
        public string Slot { get; set; }
    }
}
