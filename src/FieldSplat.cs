using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// The splat level's field: starts the current level and ends it.
    /// </summary>
    public class FieldSplat : MonoBehaviour
    {
        [SerializeField] private string dataLongMovesId = "longs.moves.session";

        private DataLevelsSplat levels;
        private DataLevelsSplat Levels => levels ?? (levels = ReferenceType.Scenes.GetDatas<DataLevelsSplat>());

        /// <summary>
        /// Begins the current level: each level begins when the game mode shows it.
        /// </summary>
        public void StartGame()
        {
            Levels.CurrentLevel.Begin();
        }

        /// <summary>
        /// Ends the current level as skipped with the session's moves and shows the result.
        /// </summary>
        public void EndGame()
        {
            DataLevelSplat level = Levels.CurrentLevel;
            level.End(true, dataLongMovesId.GetData<DataLong>(ReferenceType.Longs).Value);
            Debug.LogFormat("FieldSplat: {0} skipped after {1} moves", level.Id, level.Steps);
            StaticType.UI.Reaction(Message.RequestPage, Page.Result);
        }
    }
}
