/*
 * Builds its collections lazily on first access. Load makes one DataCollection for each
 * ReferenceType whose config names a collection class, hooks each one's change event to Save, and
 * then overlays the save file if it exists. Serialize, GetJSON and Save write all collections
 * keyed by their Id. Deserealize hands the whole dictionary to each collection, which reads its
 * own Id, then writes the file. Update sends ProfileLoaded once, and subscribers that read data
 * then trigger the load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// The player's profile (StaticType.ProfileCommon): one DataCollection per reference collection
    /// that names one, made on first use and read from the save file in the player's folder; saved
    /// on every change. ProfileLoaded goes to its subscribers and to UI on its first frame, after
    /// the others' Start.
    /// </summary>
    public class ProfileCommon : StaticBehaviour, IProfileCommon
    {
        #region Fields
        [SerializeField] private string fileName = "profile.json";

        /// <summary>
        /// Set on the first Update, so ProfileLoaded is sent exactly once.
        /// </summary>
        private bool sent;
        private Dictionary<ReferenceType, DataCollection> collections;
        private Dictionary<ReferenceType, DataCollection> Collections => collections ?? (collections = Load());
        #endregion

        #region Properties
        public override StaticType StaticType => StaticType.ProfileCommon;
        public string SavePath => Path.Combine(Application.persistentDataPath, fileName);
        #endregion

        #region Unity
        private void Update()
        {
            if (sent) return;
            sent = true;
            Event(Message.ProfileLoaded);
            StaticType.UI.Reaction(Message.ProfileLoaded);
        }
        #endregion

        #region Public
        public T GetDatas<T>(ReferenceType type) where T : DataCollection
        {
            DataCollection result;
            Collections.TryGetValue(type, out result);
            // Null when the type has no collection or its collection is not a T.
            return result as T;
        }

        public long GetDependence(ReferenceType dependenceReferenceType, string dependenceReferenceId)
        {
            var item = GetDatas<DataCollection>(dependenceReferenceType)?.GetItem<Data>(dependenceReferenceId);
            // Either a missing collection or a missing item gives 0.
            return item != null ? item.GetDependence() : 0;
        }

        public Dictionary<string, object> Serialize()
        {
            // Distinct drops the same instance held under two keys; two different collections
            // sharing an Id would make ToDictionary throw.
            return Collections.Values.Distinct().ToDictionary(x => x.Id, x => (object)x.Serialize());
        }

        public void Deserealize(Dictionary<string, object> data)
        {
            // Saving right after a load rewrites the file in the current format, including
            // collections absent from the loaded data.
            foreach (var collection in Collections.Values) collection.Load(collection.Id, data);
            Save();
        }

        public string GetJSON()
        {
            return JsonHelper.ToJSON(Serialize());
        }

        public Dictionary<string, string> GetJSONValues()
        {
            return Collections.Values.Distinct().ToDictionary(x => x.Id, x => JsonHelper.ToJSON(x.Serialize()));
        }

        public void Save()
        {
            var folder = Path.GetDirectoryName(SavePath);
            // CreateDirectory does nothing when the folder already exists.
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            File.WriteAllText(SavePath, GetJSON());
        }
        #endregion

        #region Auxilary
        private Dictionary<ReferenceType, DataCollection> Load()
        {
            var result = new Dictionary<ReferenceType, DataCollection>();
            var references = StaticType.References.Instance<IReferencesContainer>();
            foreach (ReferenceType type in Enum.GetValues(typeof(ReferenceType)))
            {
                var reference = references.GetRefs<ReferenceCollection>(type);
                // Enum aliases repeat a value in GetValues; ContainsKey keeps the first collection
                // made for it.
                if (reference == null || string.IsNullOrEmpty(reference.Collection) || result.ContainsKey(type)) continue;
                var collection = (DataCollection)Activator.CreateInstance(JsonHelper.FindType(reference.Collection));
                collection.Id = reference.Id;
                collection.Init(reference);
                collection.OnChangedCollection += Save;
                result[type] = collection;
            }
            // Assigned before Deserealize because Deserealize and Save read Collections; otherwise
            // that getter would call Load again and recurse.
            collections = result;
            if (File.Exists(SavePath)) Deserealize(JsonHelper.FromJSON(File.ReadAllText(SavePath)));
            Debug.LogFormat("Profile loaded from {0}", SavePath);
            return result;
        }
        #endregion
    }
}
