/*
 * Keeps destructible objects in an id registry under the CrashableContainer static slot, but
 * refuses destruction requests: DestroyRequest returns false without broadcasting. Objects die
 * only when a DestroyObjectReceive message reaches Reaction. A hangar-map LevelLoaded message
 * clears the registry, and ToHangar restores every object. In Start it subscribes only to the UI,
 * so its messages come from there.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    public class CrashableContainerSingle : StaticBehaviour, ICrashableContainer
    {
        Dictionary<int, ICrashable> objects;

        Dictionary<int, ICrashable> Objects { get { return objects == null ? objects = new Dictionary<int, ICrashable>() : objects; } }

        public override void Reaction(Message message, params object[] parameters)
		{
            base.Reaction(message, parameters);
			switch (message)
			{
				case Message.LevelLoaded:
					IMapEntity map = parameters.Get<IMapEntity>(0);
					if (map != null)
					{
						if (map.MapType == MapType.Hangar)
						{
							// Only a hangar map clears the registry; other maps keep it.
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
            // An id of -1 means the object has no computed id. Such objects are logged and
            // skipped.
            if (obj.Id == -1)
            {
                Debug.LogErrorFormat(this, "Crashable object '{0}' has '-1' id!!! Recalculate id!", obj.Name);
                return;
            }
            // A later object with the same id overwrites the earlier one.
            Objects[obj.Id] = obj;
        }
        /// <summary>
        /// Запрос на удаление объекта
        /// </summary>
        /// <param name="id">Id объекта</param>
        /// <returns></returns>
        public bool DestroyRequest(int id)
        {
            return false;
        }

        public void DestroyReceive(int id)
        {
            ICrashable obj = null;
            if (!Objects.TryGetValue(id, out obj))
            {
                Debug.LogWarningFormat(this, "Crashable Container does not contain crashable object id '{0}'", id);
                return;
            }
            // Unknown ids only log a warning; known ones die straight away.
            obj.Death();
        }
    }
}
