/*
 * Holds messages for other statics and delivers at most one per frame from Update, through
 * ExtensionsBase.Reaction to the receiver. AddToQueue appends a message, or with first puts it
 * ahead of all waiting ones.
 */
using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// Delivers one queued message per frame, so page requests and the like follow each other.
    /// </summary>
    public class EventsQueue : StaticBehaviour, IEventsQueue
    {
        #region Properties
        private readonly List<object[]> queue = new List<object[]>();

        public override StaticType StaticType => StaticType.EventsQueue;
        #endregion

        #region Public
        public void AddToQueue(StaticType receiver, Message message, bool first, params object[] parameters)
        {
            // Each entry is an array of receiver, message and parameters, unpacked by position in
            // Update.
            queue.Insert(first ? 0 : queue.Count, new object[] { receiver, message, parameters });
        }
        #endregion

        #region Private
        private void Update()
        {
            if (queue.Count == 0) return;
            var item = queue[0];
            // The entry is removed before dispatch, so a handler that queues a message with first
            // does not have its new entry removed instead.
            queue.RemoveAt(0);
            ExtensionsBase.Reaction((StaticType)item[0], (Message)item[1], (object[])item[2]);
        }
        #endregion
    }
}
