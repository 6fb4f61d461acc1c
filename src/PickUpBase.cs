/*
 * Base pickup: when a collider enters its trigger and Interact accepts it, it broadcasts PickedUp
 * and an effect request to its subscribers, then may switch off its collider or its whole object.
 * It is both sender and subscriber: Start links it with child components that listen to it or talk
 * to it. An ItemDropped message from any of them turns the pickup back on through Drop. Subclasses
 * decide acceptance by overriding the Interact overloads, and the base accepts everything.
 */
using CyreLor;
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    public class PickUpBase : MonoBehaviour, IPickUpItem
    {
        [SerializeField] private Collider collider;
        /// <summary>
        /// When true, the pickup's main collider is switched off after a successful interaction so
        /// it cannot fire again.
        /// </summary>
        [SerializeField] private bool disableColliderAfterInteract = true;
        /// <summary>
        /// When true, the whole GameObject is deactivated after a successful interaction.
        /// </summary>
        [SerializeField] private bool setActiveAfterInteract = false;

        private IInteractiveBehaviour interactiveBehaviour;

        /// <summary>
        /// Looked up on first use and cached once found.
        /// </summary>
        private IInteractiveBehaviour InteractiveBehaviour
        {
            get
            {
                if (interactiveBehaviour == null)
                {
                    interactiveBehaviour = GetComponent<IInteractiveBehaviour>();
                }
                return interactiveBehaviour;
            }
        }

        protected bool SetActiveAfterInteract { get => setActiveAfterInteract; set => setActiveAfterInteract = value; }

        #region ISender
        private List<ISubscriber> subscribers;
        public List<ISubscriber> Subscribers
        {
            get
            {
                if (subscribers == null)
                {
                    subscribers = new List<ISubscriber>();
                }
                return subscribers;
            }
        }

        public void AddSubscriber(ISubscriber subscriber)
        {
            if (subscriber == null)
                return;
            if (Subscribers.Contains(subscriber))
            {
                return;
            }

            Subscribers.Add(subscriber);
        }

        public void RemoveSubscriber(ISubscriber subscriber)
        {
            Subscribers.Remove(subscriber);
        }

        public void Event(Message message, params object[] parameters)
        {
            for (int i = 0; i < Subscribers.Count; i++)
            {
                Subscribers[i].Reaction(message, parameters);
            }
        }
        #endregion

        #region ISubscriber
        /// <summary>
        /// The setter renames the GameObject, and the getter returns that name with a fixed prefix.
        /// </summary>
        public string Description
        {
            get
            {
                return "[WeaponPickUp] " + name;
            }

            set
            {
                name = value;
            }
        }

        public virtual void Reaction(Message message, params object[] parameters)
        {
            if(message == Message.ItemDropped)
            {
                Drop();
            }
        }
        #endregion

        /// <summary>
        /// Uses the serialized collider, falling back to this object's own Collider when none is
        /// set.
        /// </summary>
        private Collider Collider
        {
            get
            {
                if (collider == null)
                {
                    collider = GetComponent<Collider>();
                }
                return collider;
            }
        }

        /// <summary>
        /// Subscribes child IPickUpSubscriber components to this pickup, and this pickup to child
        /// IPickUpSender components. This is how a child's ItemDropped message reaches Reaction.
        /// </summary>
        protected virtual void Start()
        {
            var subscribers = GetComponentsInChildren<IPickUpSubscriber>();
            for (int i = 0; i < subscribers.Length; i++)
            {
                AddSubscriber(subscribers[i]);
            }
            var senders = GetComponentsInChildren<IPickUpSender>();
            foreach (var sender in senders)
            {
                sender.AddSubscriber(this);
            }

            this.AddSubscriberFromChildren<ISoundSettings>(this);
            this.AddSubscriberFromChildren<IEffectSettings>(this);
        }

        private void OnTriggerEnter(Collider other)
        {
            if (Interact(other))
            {
                // Subscribers get PickedUp first, then an effect request aimed at the pickup.
                Event(Message.PickedUp);
                Event(Message.EffectRequest, EffectTarget.PickUp);

                if (disableColliderAfterInteract && Collider != null)
                {
                    Collider.enabled = false;
                }

                if(setActiveAfterInteract)
                {
                    gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Unit-driven pickup: passes the first Collider under the unit's transform with force set,
        /// so subclasses can treat it differently from a trigger touch.
        /// </summary>
        public virtual bool Interact(IUnitController unit)
        {
            return Interact(unit.Transform.GetComponentInChildren<Collider>(), true);
        }

        protected virtual bool Interact(Collider collider, bool force)
        {            
            return true;
        }

        protected virtual bool Interact(Collider collider)
        {
            return true;
        }

        public void PickUp()
        {
            Enable(false);
        }

        public void Drop()
        {
            Enable(true);
        }

        /// <summary>
        /// Shared by PickUp and Drop. False freezes physics, disables every collider under this
        /// object and marks it non-interactive, and true restores all three. The object is
        /// activated in both cases, so a pickup hidden after interaction becomes visible again.
        /// </summary>
        private void Enable(bool value)
        {
            Debug.LogFormat(this, "[{0}] enable Pick Up: [{1}]", name.FormatString("color:green"), value.ToString().FormatString("color:white"));

            var rigidBody = GetComponent<Rigidbody>();
            if (rigidBody != null)
            {
                rigidBody.isKinematic = !value;
            }

            var colliders = GetComponentsInChildren<Collider>();
            foreach (var collider in colliders)
            {
                collider.enabled = value;
            }

            gameObject.SetActive(true);

            if (InteractiveBehaviour != null)
            {
                InteractiveBehaviour.Interactable = value;
            }
        }
    }
}
