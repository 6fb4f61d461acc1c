/*
 * Keeps a lookup from Unity colliders to the ICollider objects that own them, so code that hits a
 * collider can find its owner. Awake keeps the object alive across scene loads and publishes it in
 * the static container under the colliders slot; OnDestroy clears that slot. It also holds a
 * subscriber list for broadcasting messages, while its own Reaction ignores every message.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    public class CollidersContainer : MonoBehaviour, ICollidersContainer
    {
        public string Description { get => "[CollidersContainer] " + name; set => name = value; }

        //-----------------------------------------------------------------
        //                  ISender
        //-----------------------------------------------------------------
        List<ISubscriber> subscribers;
        public List<ISubscriber> Subscribers => subscribers == null ? subscribers = new List<ISubscriber>() : subscribers;

        /// <summary>
        /// There is no null check here, but duplicates are skipped so a subscriber is notified once
        /// per Event.
        /// </summary>
        public void AddSubscriber(ISubscriber subscriber) { if (Subscribers.Contains(subscriber)) { return; } Subscribers.Add(subscriber); }
        public void RemoveSubscriber(ISubscriber subscriber) { Subscribers.Remove(subscriber); }
        public void Event(Message type, params object[] parameters) { for (int i=0; i< Subscribers.Count; i++) { Subscribers[i].Reaction(type, parameters); } }
        //-----------------------------------------------------------------
        //                  ISubscriber
        //-----------------------------------------------------------------
        public virtual void Reaction(Message message, params object[] parameters) { }
        public bool IsEmpty => false;
        //-----------------------------------------------------------------
        //                          IStatic
        //-----------------------------------------------------------------
        public StaticType StaticType => CyreLor.StaticType.CollidersContainer;
        public void SaveInstance() { StaticContainer.Set(StaticType, this); }
        public void DeleteInstance() { StaticContainer.Set(StaticType, null); }
        //-----------------------------------------------------------------

        /// <summary>
        /// Удаляет объекты из контейнера
        /// </summary>
        /// <param name="colliders"></param>
        public void RemoveCollidable(Collider[] colliders) { for (int i = 0; i < colliders.Length; i++) { RemoveCollidable(colliders[i]); } }
        /// <summary>
        /// The dictionary is created only by AddCollidable, so removing before any add does
        /// nothing.
        /// </summary>
        public void RemoveCollidable(Collider collider) { if (collidableObjects == null) { return; } collidableObjects.Remove(collider); }


        /// <summary>
        /// Every collider in the array maps to the same owner. A null array throws on Length.
        /// </summary>
        public void AddCollidable(Collider[] colliders, ICollider obj) { for (int i = 0; i < colliders.Length; i++) { AddCollidable(colliders[i], obj); } }
        public void AddCollidable(Collider collider, ICollider obj)
        {
            if (collidableObjects == null) { collidableObjects = new Dictionary<Collider, ICollider>(); }
            // The first owner registered for a collider wins, and later adds for it are ignored.
            if (collidableObjects.ContainsKey(collider)) { return; }

            collidableObjects.Add(collider, obj);
        }

        public ICollider GetCollider(Collider collider)
        {
            // Before the first add there is no dictionary, so every lookup yields null.
            if (collidableObjects == null) { return null; } 
            ICollider obj = null;
            collidableObjects.TryGetValue(collider, out obj);
            return obj;
        }
        Dictionary<Collider, ICollider> collidableObjects;

        void Awake()
        {
            // Keeps the container across scene loads so the registry outlives the scene that
            // filled it.
            DontDestroyOnLoad(this);
            SaveInstance();
        }

        void OnDestroy()
        {
            DeleteInstance();
        }

    }
}
