using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CyreLor
{
    /// <summary>
    /// JSON text to plain values (Dictionary&lt;string, object&gt;, List&lt;object&gt;, long, double, bool,
    /// string) and back, and the reflection that fills objects from such values: a key sets the
    /// public property of the same name (any case) that has a setter; an object value holding
    /// "class" (or going to a Reference, ReferenceCollection or interface property) becomes an
    /// instance of that class.
    /// </summary>
    public static class JsonHelper
    {
        #region JSON
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        public static Dictionary<string, object> FromJSON(string json)
        {
            return Plain(JsonConvert.DeserializeObject<JToken>(json, settings)) as Dictionary<string, object>;
        }

        public static string ToJSON(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        private static object Plain(JToken token)
        {
            switch (token)
            {
                case JObject o: return o.Properties().ToDictionary(p => p.Name, p => Plain(p.Value));
                case JArray a: return a.Select(Plain).ToList();
                case JValue v: return v.Value;
                default: return null;
            }
        }
        #endregion

        #region Reflection
        private static Dictionary<string, Type> types;

        /// <summary>
        /// A project class by its short or full name.
        /// </summary>
        public static Type FindType(string name)
        {
            if (types == null)
            {
                types = new Dictionary<string, Type>();
                foreach (var t in typeof(JsonHelper).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
                {
                    types[t.FullName] = t;
                    if (!types.ContainsKey(t.Name)) types[t.Name] = t;
                }
            }
            Type type;
            if (name == null || !types.TryGetValue(name, out type)) throw new ArgumentException("No class " + name);
            return type;
        }

        /// <summary>
        /// A new instance of the class "class" names (else of fallback), filled from the values.
        /// </summary>
        public static object Create(Dictionary<string, object> values, Type fallback)
        {
            object cls;
            var type = values.TryGetValue("class", out cls) ? FindType((string)cls) : fallback;
            var result = Activator.CreateInstance(type);
            if (result is Reference) ((Reference)result).Deserealize(values);
            else if (result is ReferenceCollection) ((ReferenceCollection)result).Deserealize(values);
            else Fill(result, values);
            return result;
        }

        public static void Fill(object target, Dictionary<string, object> values)
        {
            var props = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var pair in values)
            {
                var prop = props.Select(Settable).FirstOrDefault(p => p != null && string.Equals(p.Name, pair.Key, StringComparison.OrdinalIgnoreCase));
                if (prop != null) prop.SetValue(target, Convert(pair.Value, prop.PropertyType));
            }
        }

        /// <summary>
        /// The public properties with a setter whose values are numbers, texts, flags or enums.
        /// </summary>
        public static Dictionary<string, object> Values(object source)
        {
            var result = new Dictionary<string, object>();
            foreach (var p in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(Settable))
            {
                if (p != null && IsSimple(p.PropertyType))
                    result[p.Name] = p.PropertyType.IsEnum ? p.GetValue(source).ToString() : p.GetValue(source);
            }
            return result;
        }

        /// <summary>
        /// The property as its declaring class sees it (a private setter of a base class is hidden
        /// from the subclass's view), or null without a setter.
        /// </summary>
        private static PropertyInfo Settable(PropertyInfo p)
        {
            if (p.GetIndexParameters().Length > 0) return null;
            p = p.DeclaringType.GetProperty(p.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            return p.SetMethod != null ? p : null;
        }

        private static bool IsSimple(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal);
        }

        public static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (type.IsEnum) return value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, value);
            if (IsSimple(type)) return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            var dict = value as Dictionary<string, object>;
            if (dict != null && (dict.ContainsKey("class") || typeof(Reference).IsAssignableFrom(type)
                || typeof(ReferenceCollection).IsAssignableFrom(type) || type.IsInterface))
                return Create(dict, type);
            return JToken.FromObject(value).ToObject(type);
        }
        #endregion
    }
}
