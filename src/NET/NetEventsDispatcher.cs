using System.Collections.Generic;
using UnityEngine;

namespace CyreLor.NET
{
    /// <summary>
    /// Game events over Photon events (StaticType.NetEventsDispatcher). Both raise to every
    /// client of the room, this one included; RaiseEventAll also reaches players who join later.
    /// A received event goes to the subscribers as NetMessageReceive(netEvent, payload...);
    /// a DestroyObjectRequest goes out as DestroyObject and comes back as DestroyObjectReceive.
    /// </summary>
    public class NetEventsDispatcher : StaticBehaviour, INetEventsDispatcher
    {
        #region INetEventsDispatcher
        public void RaiseEvent(NetEvent netEvent, params object[] parameters)
        {
            Raise(netEvent, parameters, EventCaching.DoNotCache);
        }

        public void RaiseEventAll(NetEvent netEvent, params object[] parameters)
        {
            Raise(netEvent, parameters, EventCaching.AddToRoomCache);
        }
        #endregion

        void Raise(NetEvent netEvent, object[] parameters, EventCaching caching)
        {
            RaiseEventOptions options = new RaiseEventOptions() { Receivers = ReceiverGroup.All, CachingOption = caching };
            if (!PhotonNetwork.RaiseEvent((byte)netEvent, parameters, true, options))
                Debug.LogWarningFormat("Net event {0} not sent", netEvent);
        }

        void OnEvent(byte eventCode, object content, int senderId)
        {
            NetEvent netEvent = (NetEvent)eventCode;
            object[] payload = content as object[] ?? new object[0];

            var parameters = new List<object>() { netEvent };
            parameters.AddRange(payload);
            Event(Message.NetMessageReceive, parameters.ToArray());

            if (netEvent == NetEvent.DestroyObject)
                Event(Message.DestroyObjectReceive, payload);
        }

        public override void Reaction(Message message, params object[] parameters)
        {
            base.Reaction(message, parameters);
            if (message == Message.DestroyObjectRequest)
                RaiseEvent(NetEvent.DestroyObject, parameters);
        }

        void Start()
        {
            PhotonNetwork.OnEventCall += OnEvent;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            PhotonNetwork.OnEventCall -= OnEvent;
        }

        public override StaticType StaticType => StaticType.NetEventsDispatcher;
    }
}
