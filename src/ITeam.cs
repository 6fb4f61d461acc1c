namespace CyreLor
{
    /// <summary>
    /// Interface to team
    /// </summary>
    public interface ITeam
    {
        /// <summary>
        /// Team id as an int; settable.
        /// </summary>
        int Team { get; set; }
    }
}
