/*
 * Copies integer values from Unity Remote Settings into named Longs data entries. Once the
 * ProfileLoaded message arrives through the ProfileCommon subscription, it applies the current
 * values and reapplies them on every RemoteSettings.Updated.
 */
namespace CyreLor
{
    using UnityEngine;
    using Newtonsoft.Json.Bson;
    using System.Linq;

    public class UnityRemoteSettingsAPI : StaticBehaviour, IRemoteSettings
    {
        #region Properties
        public override StaticType StaticType => StaticType.RemoteSettings;
        #endregion

        #region Fields
        /// <summary>
        /// Names of Longs entries, which are also the remote setting keys to read.
        /// </summary>
        [SerializeField] private string[] longKeys;
        [SerializeField] private bool debug;
        #endregion

        #region API
        public override void Reaction(Message message, params object[] parameters)
        {
            base.Reaction(message, parameters);
            if (message == Message.ProfileLoaded)
            {
                Init();
            }
        }
        #endregion

        #region Auxilary
        private void Start()
        {
            this.AddSubscriber(StaticType.ProfileCommon);
        }
        private void Init()
        {
            RemoteSettings.Updated += RemoteSettingsUpdated;
            // Applies values already available before any Updated event arrives.
            RemoteSettingsUpdated();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            RemoteSettings.Updated -= RemoteSettingsUpdated;
            this.RemoveSubscriber(StaticType.ProfileCommon);
        }

        /// <summary>
        /// Only keys listed in longKeys that also exist in Longs and in the fetched remote settings
        /// are written. Other keys are ignored, so a key absent from remote keeps its local value.
        /// </summary>
        private void RemoteSettingsUpdated()
        {
            DataLong dataLong = null;
            foreach (string key in longKeys)
            {
                dataLong = ReferenceType.Longs.GetData<DataLong>(key);
                if (dataLong != null && RemoteSettings.HasKey(key))
                {
                    // Read as int, then passed to Set on the long entry.
                    int value = RemoteSettings.GetInt(key);
                    dataLong.Set(value);

                    if (debug)
                    {
                        Debug.LogFormat("Set long '{0}' from remote as '{1}'", key, value);
                    }
                }
            }
        }
        #endregion
    }
}
