/*
 * Saves objects to JSON files under the app's persistent data path and reads them back, one file
 * per bundle type and name. FilePath builds the location for both directions, so a save and a
 * later read with the same type and name use the same file. Both directions share one settings
 * object whose resolver lists instance fields, public or private, up the class chain, instead of
 * public properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Keeps typed data as JSON files: &lt;persistent data&gt;/&lt;folder&gt;/&lt;AssetBundleType&gt;/&lt;name&gt;.json.
    /// Objects are written by their fields, as the engine serializes them; engine assets (art,
    /// controllers) are left out.
    /// </summary>
    public class JsonParcer : StaticBehaviour, IJsonParcer
    {
        #region Fields
        [SerializeField] private string folder = "Json";
        /// <summary>
        /// Shared by saving and loading, so a file is read back by the same field rules it was
        /// written with.
        /// </summary>
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldsResolver(), Formatting = Formatting.Indented };
        #endregion

        public override StaticType StaticType => StaticType.JsonParcer;

        #region IJsonParcer
        public void SaveData<T>(T obj, AssetBundleType type, string path)
        {
            string file = FilePath(type, path);
            // Creates the whole folder chain first, because WriteAllText throws when the directory
            // does not exist.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(obj, settings));
            Debug.LogFormat("[JsonParcer] saved {0}/{1}", type, path);
        }

        /// <summary>
        /// default when nothing is saved under that name.
        /// </summary>
        public T GetData<T>(AssetBundleType type, string path)
        {
            string file = FilePath(type, path);
            // A missing file logs an error and yields default(T), which is null for reference
            // types, instead of throwing.
            if (!File.Exists(file))
            {
                Debug.LogErrorFormat("[JsonParcer] no data {0}/{1}", type, path);
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(file), settings);
        }
        #endregion

        #region Auxilary
        private string FilePath(AssetBundleType type, string path) => Path.Combine(Application.persistentDataPath, folder, type.ToString(), path + ".json");

        private class FieldsResolver : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                var properties = new List<JsonProperty>();
                // Walks from the type through its bases and stops before object, so fields
                // declared in base classes, private ones included, are listed too.
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Skips [NonSerialized] fields and any field whose type is a Unity object.
                        if (field.IsNotSerialized || typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType)) continue;
                        var property = CreateProperty(field, memberSerialization);
                        // Forces read and write access, so private fields are saved and restored
                        // as well.
                        property.Readable = property.Writable = true;
                        properties.Add(property);
                    }
                }
                return properties;
            }
        }
        #endregion
    }
}
