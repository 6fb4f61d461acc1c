using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CyreLor
{
    /// <summary>
    /// The framework's shortcuts: services by StaticType, messages, profile data and config, and
    /// small helpers for parameters, text, time and tweens.
    /// </summary>
    public static class ExtensionsBase
    {
        #region Statics
        public static IStatic Instance(this StaticType type)
        {
            return StaticContainer.Get(type);
        }

        /// <summary>
        /// null when nothing of that type is registered.
        /// </summary>
        public static T Instance<T>(this StaticType type) where T : class
        {
            var result = StaticContainer.Get(type) as T;
            if (result == null) Debug.LogWarningFormat("Static '{0}' is not registered as {1}", type, typeof(T).Name);
            return result;
        }

        public static T Instance<T>(this ISubscriber sender, StaticType type) where T : class
        {
            return type.Instance<T>();
        }

        public static bool Exists(this StaticType type)
        {
            return StaticContainer.Exists(type);
        }
        #endregion

        #region Messages
        public static void AddSubscriber(this StaticType type, ISubscriber subscriber)
        {
            StaticContainer.Get(type).AddSubscriber(subscriber);
        }

        public static void AddSubscriber(this ISubscriber subscriber, StaticType type)
        {
            StaticContainer.Get(type).AddSubscriber(subscriber);
        }

        public static void RemoveSubscriber(this StaticType type, ISubscriber subscriber)
        {
            StaticContainer.Get(type).RemoveSubscriber(subscriber);
        }

        public static void RemoveSubscriber(this ISubscriber subscriber, StaticType type)
        {
            StaticContainer.Get(type).RemoveSubscriber(subscriber);
        }

        /// <summary>
        /// Hands a message to the static of that type.
        /// </summary>
        public static void Reaction(this StaticType type, Message message, params object[] parameters)
        {
            StaticContainer.Get(type).Reaction(message, parameters);
        }

        public static void Reaction(this ISubscriber sender, StaticType type, Message message, params object[] parameters)
        {
            StaticContainer.Get(type).Reaction(message, parameters);
        }

        /// <summary>
        /// Every child component of type T that listens gets the sender's messages.
        /// </summary>
        public static void AddSubscriberFromChildren<T>(this Component component, ISender sender)
        {
            foreach (var child in component.GetComponentsInChildren<T>(true))
            {
                if (child is ISubscriber) sender.AddSubscriber((ISubscriber)child);
            }
        }
        #endregion

        #region Data
        public static T GetDatas<T>(this ReferenceType type) where T : DataCollection
        {
            var profile = StaticType.ProfileCommon.Instance<IProfileCommon>();
            return profile == null ? null : profile.GetDatas<T>(type);
        }

        public static T GetData<T>(this ReferenceType type, string id) where T : Data
        {
            var datas = type.GetDatas<DataCollection>();
            var result = datas == null ? null : datas.GetItem<T>(id);
            if (result == null) Debug.LogErrorFormat("No data '{0}' in {1}", id, type);
            return result;
        }

        public static T GetData<T>(this string id, ReferenceType type) where T : Data
        {
            return type.GetData<T>(id);
        }

        public static T GetData<T>(this ISubscriber sender, ReferenceType type, string id) where T : Data
        {
            return type.GetData<T>(id);
        }

        public static T GetRefs<T>(this ReferenceType type) where T : ReferenceCollection
        {
            var references = StaticType.References.Instance<IReferencesContainer>();
            return references == null ? null : references.GetRefs<T>(type);
        }

        public static T GetRef<T>(this ReferenceType type, string id) where T : Reference
        {
            var refs = type.GetRefs<ReferenceCollection>();
            return refs == null ? null : refs.GetItem<T>(id);
        }

        public static T GetRef<T>(this ISubscriber sender, ReferenceType type, string id) where T : Reference
        {
            return type.GetRef<T>(id);
        }
        #endregion

        #region Parameters
        /// <summary>
        /// The index-th element that is a T, counting only those; default when there is none.
        /// </summary>
        public static T Get<T>(this object[] parameters, int index)
        {
            if (parameters == null) return default(T);
            foreach (var parameter in parameters)
            {
                if (parameter is T && index-- == 0) return (T)parameter;
            }
            return default(T);
        }

        /// <summary>
        /// The value under key converted to T (numbers, enums by name or number, JSON arrays and
        /// objects); default when missing.
        /// </summary>
        public static T Extract<T>(this Dictionary<string, object> dictionary, string key)
        {
            object value;
            if (dictionary == null || !dictionary.TryGetValue(key, out value) || value == null) return default(T);
            if (value is T) return (T)value;
            if (value is JToken) return ((JToken)value).ToObject<T>();
            if (typeof(T).IsEnum) return (T)(value is string ? Enum.Parse(typeof(T), (string)value) : Enum.ToObject(typeof(T), value));
            if (typeof(T) == typeof(object[]) && value is System.Collections.IList)
            {
                var list = (System.Collections.IList)value;
                var array = new object[list.Count];
                list.CopyTo(array, 0);
                return (T)(object)array;
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }
        #endregion

        #region Text
        /// <summary>
        /// The key's text in the current language; the key itself when there is none.
        /// </summary>
        public static string Translate(this string key)
        {
            string value;
            var localization = StaticContainer.Get(StaticType.Localization) as ILocalization;
            return localization != null && key != null && localization.TryLocalize(key, out value) ? value : key;
        }

        /// <summary>
        /// The count with the key's plural form: key_1 (1, 21...), key_2 (2-4, 22-24...) or key_5
        /// (the rest).
        /// </summary>
        public static string GetLocatizedInclination(this int count, string key, bool withNumber = false)
        {
            int n = Math.Abs(count) % 100;
            string form = n % 10 == 1 && n != 11 ? "_1" : n % 10 >= 2 && n % 10 <= 4 && (n < 12 || n > 14) ? "_2" : "_5";
            string word = (key + form).Translate();
            return withNumber ? count + " " + word : word;
        }

        /// <summary>
        /// Below 1000 the whole number; above it the value in K, M, B, T with up to digits
        /// significant digits (1234567 gives "1.23M").
        /// </summary>
        public static string ToFormatNumberFarm(this double value, int digits = 3)
        {
            string[] suffixes = { "", "K", "M", "B", "T", "Q" };
            int group = 0;
            double shown = Math.Floor(value);
            while (Math.Abs(shown) >= 1000 && group < suffixes.Length - 1)
            {
                shown /= 1000;
                group++;
            }
            if (group == 0) return shown.ToString("0", CultureInfo.InvariantCulture);
            int decimals = Math.Max(0, digits - ((int)Math.Floor(Math.Log10(Math.Abs(shown))) + 1));
            double factor = Math.Pow(10, decimals);
            return (Math.Floor(shown * factor) / factor).ToString("0." + new string('#', decimals), CultureInfo.InvariantCulture) + suffixes[group];
        }

        /// <summary>
        /// Whole numbers of up to maxLength digits in full (groups split by spaces when separate),
        /// longer ones in the short farm form.
        /// </summary>
        public static string ToFormatNumber(this double value, int maxLength = 6, bool separate = true)
        {
            double whole = Math.Floor(value);
            if (whole.ToString("0", CultureInfo.InvariantCulture).TrimStart('-').Length > maxLength) return whole.ToFormatNumberFarm();
            var format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            format.NumberGroupSeparator = " ";
            return whole.ToString(separate ? "#,0" : "0", format);
        }

        /// <summary>
        /// Seconds as m:ss, or h:mm:ss from an hour on.
        /// </summary>
        public static string ToTime(this double seconds)
        {
            var time = TimeSpan.FromSeconds(Math.Max(0, Math.Floor(seconds)));
            return time.TotalHours >= 1 ? string.Format("{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds) : string.Format("{0}:{1:00}", time.Minutes, time.Seconds);
        }

        /// <summary>
        /// Seconds as their largest parts units, from the first non-zero one: "1d 2h" or, digital,
        /// "01:02:03"; skipped units count into the next smaller one; words spells the units with
        /// the localized plural forms of time_days, time_hours, time_minutes, time_seconds.
        /// </summary>
        public static string GetTimeString(this int seconds, int parts = 2, bool digital = false, bool skipDays = false, bool skipHours = false, bool skipMinutes = false, bool skipSeconds = false, bool words = false)
        {
            int[] sizes = { 86400, 3600, 60, 1 };
            bool[] skip = { skipDays, skipHours, skipMinutes, skipSeconds };
            string[] letters = { "d", "h", "m", "s" };
            string[] keys = { "time_days", "time_hours", "time_minutes", "time_seconds" };
            var result = new List<string>();
            int left = Math.Max(0, seconds);
            for (int i = 0; i < sizes.Length && result.Count < parts; i++)
            {
                if (skip[i]) continue;
                int value = left / sizes[i];
                left -= value * sizes[i];
                if (value == 0 && result.Count == 0 && i < sizes.Length - 1) continue;
                result.Add(digital ? value.ToString("00") : words ? value.GetLocatizedInclination(keys[i], true) : value + letters[i]);
            }
            return string.Join(digital ? ":" : " ", result);
        }
        #endregion

        #region Time
        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static double CurrentTime()
        {
            return DateTime.UtcNow.GetTimestamp();
        }

        public static double GetTimestamp(this DateTime time)
        {
            return (time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }
        #endregion

        #region Objects
        public static T GetOrAdd<T>(this GameObject gameObject) where T : Component
        {
            return gameObject.Autolink<T>();
        }

        /// <summary>
        /// Depth-first search of the hierarchy under transform by name; null when absent.
        /// </summary>
        public static Transform FindRecursively(this Transform transform, string name)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                if (child.name == name) return child;
                var found = child.FindRecursively(name);
                if (found != null) return found;
            }
            return null;
        }

        public static T RandomElement<T>(this T[] array)
        {
            return array[UnityEngine.Random.Range(0, array.Length)];
        }
        #endregion

        #region Items
        /// <summary>
        /// An item of this type under parent, built by the items factory.
        /// </summary>
        public static IUIItem Create(this UIItemType type, Transform parent, params object[] parameters)
        {
            return StaticType.ItemsFactory.Instance<IItemsFactory>().Create(type, parent, parameters);
        }

        public static T Create<T>(this UIItemType type, Transform parent, params object[] parameters) where T : IUIItem
        {
            return StaticType.ItemsFactory.Instance<IItemsFactory>().Create<T>(type, parent, parameters);
        }
        #endregion

        #region Tweens
        private static ITweenAnimation Tweens => StaticType.DOTween.Instance<ITweenAnimation>();

        public static void StopAllTweens(this Transform transform)
        {
            Tweens.Stop(transform);
        }

        /// <summary>
        /// Moves the local position to target over time; PingPong comes back before onEnd.
        /// </summary>
        public static void TweenPosition(this Transform transform, Action onEnd, Vector3 target, float time, TweenMode mode)
        {
            Vector3 start = transform.localPosition;
            Tweens.OnComplete(Tweens.DOLocalMove(transform, target, time), mode == TweenMode.PingPong ? () => Tweens.OnComplete(Tweens.DOLocalMove(transform, start, time), onEnd) : onEnd);
        }

        /// <summary>
        /// A pulse, cycles times: the scale grows by a tenth in 0.1 s (and comes back for
        /// PingPong), then onEnd.
        /// </summary>
        public static void TweenScale(this Transform transform, Action onEnd, TweenMode mode, int cycles)
        {
            Vector3 start = transform.localScale;
            Action next = cycles > 1 ? () => transform.TweenScale(onEnd, mode, cycles - 1) : onEnd;
            Tweens.OnComplete(Tweens.DOScale(transform, start * 1.1f, 0.1f), mode == TweenMode.PingPong ? () => Tweens.OnComplete(Tweens.DOScale(transform, start, 0.1f), next) : next);
        }

        public static string SetEase(this string id, Ease ease)
        {
            Tweens.SetEase(id, ease);
            return id;
        }

        public static string SetDelay(this string id, float delay)
        {
            Tweens.SetDelay(id, delay);
            return id;
        }

        public static string SetTimeScale(this string id, float value)
        {
            Tweens.SetTimeScale(id, value);
            return id;
        }

        public static string OnComplete(this string id, Action action)
        {
            Tweens.OnComplete(id, action);
            return id;
        }
        #endregion
    }
}
