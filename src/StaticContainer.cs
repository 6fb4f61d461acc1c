using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// Registry of the global services by StaticType. Get never returns null: an unregistered type
    /// gives an empty static (IsEmpty) that drops every call.
    /// </summary>
    public static class StaticContainer
    {
        #region Fields
        private static readonly Dictionary<StaticType, IStatic> statics = new Dictionary<StaticType, IStatic>();
        #endregion

        #region Public
        /// <summary>
        /// null removes the registration.
        /// </summary>
        public static void Set(StaticType type, IStatic instance)
        {
            if (instance == null) statics.Remove(type);
            else statics[type] = instance;
        }

        public static IStatic Get(StaticType type)
        {
            IStatic result;
            return statics.TryGetValue(type, out result) && !result.IsEmpty ? result : new EmptyStatic(type);
        }

        public static bool Exists(StaticType type)
        {
            return !Get(type).IsEmpty;
        }

        /// <summary>
        /// Forgets every registration (a new scene world).
        /// </summary>
        public static void Clear()
        {
            statics.Clear();
        }
        #endregion

        #region Auxilary
        private class EmptyStatic : IStatic
        {
            public EmptyStatic(StaticType type) { StaticType = type; }
            public bool IsEmpty => true;
            public StaticType StaticType { get; }
            public string Description { get; set; }
            public List<ISubscriber> Subscribers { get; } = new List<ISubscriber>();
            public void SaveInstance() { }
            public void DeleteInstance() { }
            public void AddSubscriber(ISubscriber subscriber) { }
            public void RemoveSubscriber(ISubscriber subscriber) { }
            public void Event(Message type, params object[] parameters) { }
            public void Reaction(Message message, params object[] parameters) { }
        }
        #endregion
    }
}
