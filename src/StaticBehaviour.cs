using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// A global service on a GameObject: registered under its StaticType in Awake, removed in
    /// OnDestroy; sends messages to its subscribers and reacts to the ones it receives.
    /// </summary>
    public abstract class StaticBehaviour : MonoBehaviour, IStatic
    {
        #region Fields
        private List<ISubscriber> subscribers;
        #endregion

        #region Properties
        public abstract StaticType StaticType { get; }
        public bool IsEmpty => this == null;
        public string Description { get; set; }
        public List<ISubscriber> Subscribers => subscribers ?? (subscribers = new List<ISubscriber>());
        #endregion

        #region Unity
        protected virtual void Awake()
        {
            SaveInstance();
        }

        protected virtual void OnDestroy()
        {
            DeleteInstance();
        }
        #endregion

        #region IStatic
        public void SaveInstance()
        {
            StaticContainer.Set(StaticType, this);
        }

        /// <summary>
        /// Removes the registration only while it is this one.
        /// </summary>
        public void DeleteInstance()
        {
            if (ReferenceEquals(StaticContainer.Get(StaticType), this)) StaticContainer.Set(StaticType, null);
        }

        public void AddSubscriber(ISubscriber subscriber)
        {
            if (subscriber != null && !Subscribers.Contains(subscriber)) Subscribers.Add(subscriber);
        }

        public void RemoveSubscriber(ISubscriber subscriber)
        {
            Subscribers.Remove(subscriber);
        }

        /// <summary>
        /// Sends to a copy of the list, so subscribers may (un)subscribe while it runs.
        /// </summary>
        public void Event(Message type, params object[] parameters)
        {
            foreach (var subscriber in Subscribers.ToArray()) subscriber.Reaction(type, parameters);
        }

        public virtual void Reaction(Message message, params object[] parameters)
        {
        }
        #endregion
    }
}
