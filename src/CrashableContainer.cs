/*
 * Tracks destructible objects by integer id and routes their destruction through the net events
 * dispatcher. DestroyRequest only checks that the id is known and broadcasts DestroyObjectRequest
 * to its subscribers, which include the dispatcher added in Start. Death is called only when a
 * DestroyObjectReceive message comes back. Loading the hangar map clears the registry, and
 * ToHangar restores every registered object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    public class CrashableContainer : StaticBehaviour, ICrashableContainer
    {
        Dictionary<int, ICrashable> objects;

        Dictionary<int, ICrashable> Objects { get { return objects == null ? objects = new Dictionary<int, ICrashable>() : objects; } }

        public override void Reaction(Message message, params object[] parameters)
		{
            // Base handling runs first, then this container's own messages.
            base.Reaction(message, parameters);
			switch (message)
			{
				case Message.LevelLoaded:
					IMapEntity map = parameters.Get<IMapEntity>(0);
					// A missing map, or any map type other than the hangar, leaves the registry
					// untouched.
					if (map != null)
					{
						if (map.MapType == MapType.Hangar)
						{
							Objects.Clear();
						}
					}
					break;
				case Message.DestroyObjectReceive:
					DestroyReceive(parameters.Get<int>(0));
					break;
				case Message.ToHangar:
					Restore();
					break;
			}
        }

        public override StaticType StaticType
        {
            get
            {
                return CyreLor.StaticType.CrashableContainer;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            CyreLor.StaticType.NetEventsDispatcher.RemoveSubscriber(this);
            CyreLor.StaticType.UI.RemoveSubscriber (this);

        }

        void Start()
		{
            // This links in both directions: the dispatcher receives this container's events, and
            // this container receives the dispatcher's messages.
            AddSubscriber(CyreLor.StaticType.NetEventsDispatcher.Instance());
            CyreLor.StaticType.NetEventsDispatcher.AddSubscriber(this);
            CyreLor.StaticType.UI.AddSubscriber(this);
        }
        void Restore()
        {
            foreach (KeyValuePair<int, ICrashable> kv in Objects)
            {
                kv.Value.Restore();
            }
        }

        public void AddCrashableObject(ICrashable obj)
        {
            // An id of -1 marks an object whose id was never computed. Such objects are logged and
            // not stored.
            if (obj.Id == -1)
            {
                Debug.LogErrorFormat(this, "Crashable object '{0}' has '-1' id!!! Recalculate id!", obj.Name);
                return;
            }
            // A second object with the same id replaces the first.
            Objects[obj.Id] = obj;
        }
        /// <summary>
        /// Запрос на удаление объекта
        /// </summary>
        /// <param name="id">Id объекта</param>
        /// <returns></returns>
        public bool DestroyRequest(int id)
        {
            ICrashable obj = null;
            if (!Objects.TryGetValue(id, out obj))
            {
                Debug.LogWarningFormat(this, "Crashable Container does not contain crashable object id '{0}'", id);
                return false;
            }
            Debug.LogFormat(this, "Crashable Container contains crashable object id '{0}'", id);
            // Only announces the request. The object is not killed until the matching
            // DestroyObjectReceive arrives.
            Event(Message.DestroyObjectRequest, id);
            return true;
        }

        public void DestroyReceive(int id)
        {
            ICrashable obj = null;
            if (!Objects.TryGetValue(id, out obj))
            {
                Debug.LogWarningFormat(this, "Crashable Container does not contain crashable object id '{0}'", id);
                return;
            }
            obj.Death();
        }
    }
}
