using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// The game's config (StaticType.References): one JSON file per ReferenceType, named after the
    /// type, in each of the folders under Resources (Config/Common, then the game's folder that the
    /// scene adds). A later folder's file adds its items to the earlier one's (same id: replaced)
    /// and overrides its fields.
    /// <code>
    /// {
    ///   "class": "ReferenceCollection",  // optional: the ReferenceCollection class
    ///   "collection": "DataResources",   // optional: the DataCollection class the profile makes
    ///   "id": "resources",               // optional: its key in the profile (default: file name in lower case)
    ///   "itemClass": "Reference",        // optional: the default class of the items
    ///   "itemData": "DataResource",      // optional: the default Data class of the items (none: no record)
    ///   "SomeField": 1,                  // public properties of the collection class
    ///   "items": [
    ///     { "class": "ReferencePriceResource", "dataClass": "DataResource", "id": "resources.gold", "Order": 1,
    ///       "Start": { "Value": 100 },   // the record's first values
    ///       "Price": { "class": "ReferencePriceResource", "ResourceId": "resources.gold", "Amount": 10 } }
    ///   ]
    /// }
    /// </code>
    /// Keys set the public properties with a setter of the same name (any case); an object value
    /// becomes an instance of its "class" or of the property's class (a list inside an item is an
    /// object with its own "items").
    /// </summary>
    public class ReferencesContainer : StaticBehaviour, IReferencesContainer
    {
        #region Fields
        [SerializeField] private List<string> folders = new List<string> { "Config/Common" };

        private Dictionary<ReferenceType, ReferenceCollection> references;
        private Dictionary<ReferenceType, ReferenceCollection> References => references ?? (references = Load());
        #endregion

        #region Properties
        public override StaticType StaticType => StaticType.References;
        /// <summary>
        /// The config folders under Resources, read in turn on the first request.
        /// </summary>
        public List<string> Folders => folders;
        #endregion

        #region Public
        public T GetRefs<T>(ReferenceType type) where T : ReferenceCollection
        {
            ReferenceCollection result;
            References.TryGetValue(type, out result);
            return result as T;
        }
        #endregion

        #region Auxilary
        private Dictionary<ReferenceType, ReferenceCollection> Load()
        {
            var result = new Dictionary<ReferenceType, ReferenceCollection>();
            foreach (var name in Enum.GetNames(typeof(ReferenceType)))
            {
                var type = (ReferenceType)Enum.Parse(typeof(ReferenceType), name);
                Dictionary<string, object> values = null;
                foreach (var folder in folders)
                {
                    var text = Resources.Load<TextAsset>(folder + "/" + name);
                    if (text != null) values = Merge(values, JsonHelper.FromJSON(text.text));
                }
                if (values == null || result.ContainsKey(type)) continue;
                if (!values.ContainsKey("id")) values["id"] = name.ToLowerInvariant();
                values["Type"] = type;
                result[type] = (ReferenceCollection)JsonHelper.Create(values, typeof(ReferenceCollection));
            }
            return result;
        }

        private static Dictionary<string, object> Merge(Dictionary<string, object> first, Dictionary<string, object> second)
        {
            if (first == null) return second;
            object a, b;
            if (first.TryGetValue("items", out a) && second.TryGetValue("items", out b))
            {
                var ids = ((List<object>)b).Select(x => ((Dictionary<string, object>)x)["id"]).ToList();
                second["items"] = ((List<object>)a).Where(x => !ids.Contains(((Dictionary<string, object>)x)["id"])).Concat((List<object>)b).ToList();
            }
            foreach (var pair in second) first[pair.Key] = pair.Value;
            return first;
        }
        #endregion
    }
}
