namespace CyreLor.NET
{
    /// <summary>
    /// Bots of the battle (StaticType.AIDispatcher); a joining player takes a bot's place.
    /// </summary>
    public interface IAIDispacther : IStatic
    {
        int CurrentBots { get; }
        void RemoveBot();
    }
}
