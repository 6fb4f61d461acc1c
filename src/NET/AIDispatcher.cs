using UnityEngine;

namespace CyreLor.NET
{
    /// <summary>
    /// Keeps the number of bots filling the room; RemoveBot gives one place to a player.
    /// </summary>
    public class AIDispatcher : StaticBehaviour, IAIDispacther
    {
        [SerializeField] private int bots;

        #region IAIDispacther
        public int CurrentBots => bots;

        public void RemoveBot()
        {
            if (bots == 0)
                return;

            bots--;
            Debug.LogFormat("Bot removed, {0} left", bots);
        }
        #endregion

        public override StaticType StaticType => StaticType.AIDispatcher;
    }
}
