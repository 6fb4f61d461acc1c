using UnityEngine;

namespace CyreLor.NET
{
    /// <summary>
    /// Makes units from the prefabs under Models/Units (StaticType.UnitsLoader).
    /// </summary>
    public class UnitsLoader : StaticBehaviour, IUnitsLoader
    {
        /// <summary>
        /// Prefab names by unit id.
        /// </summary>
        [SerializeField] private string[] units;

        #region IUnitsLoader
        /// <summary>
        /// The unit is controlled by this client's player when it is mine and not a bot.
        /// </summary>
        public GameObject Create(int unitId, bool isMine, bool ai)
        {
            GameObject obj = Instantiate(Resources.Load<GameObject>("Models/Units/" + units[unitId]));
            PController controller = obj.GetComponent<PController>();
            controller.IsMine = isMine && !ai;
            if (controller.IsMine)
                obj.GetComponent<NetObjectsDisabler>().Init();

            Debug.LogFormat("Unit {0} created: mine {1}, ai {2}", units[unitId], isMine, ai);
            return obj;
        }

        public GameObject GetRandomSpawn()
        {
            var spawns = FindObjectsOfType<Spawn>();
            return spawns.Length == 0 ? null : spawns[Random.Range(0, spawns.Length)].gameObject;
        }
        #endregion

        public override StaticType StaticType => StaticType.UnitsLoader;
    }
}
