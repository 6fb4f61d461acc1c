namespace CyreLor
{
    /// <summary>
    /// A leaderboard's config: its id is the server statistic. SplitByPow sends the score as its
    /// power of ten plus a four-digit "_number" statistic; UpdateOnChange refetches the board
    /// after every score sent.
    /// </summary>
    public class ReferenceTop : Reference
    {
        public bool SplitByPow { get; set; }
        public bool UpdateOnChange { get; set; }
    }
}
