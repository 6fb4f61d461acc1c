namespace CyreLor
{
    /// <summary>
    /// A child of a pickup that reports to it.
    /// </summary>
    public interface IPickUpSender : ISender
    {
    }
}
