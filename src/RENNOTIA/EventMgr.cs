/*
 * Maps each GameEvent to a list of handlers, and TriggerEvent calls them on the caller's thread
 * with the event and its optional parameter. A handler added twice runs twice, and RemoveListener
 * removes only its first occurrence.
 */
using System.Collections.Generic;

namespace RENNOTIA
{
    /// <summary>
    /// Game events: listeners run at once, in the order they were added.
    /// </summary>
    public class EventMgr
    {
        public delegate void EventHandler(GameEvent type, EventParameter parameter);

        private static EventMgr _instance;

        public static EventMgr Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new EventMgr();
                }
                return _instance;
            }
        }

        private Dictionary<GameEvent, List<EventHandler>> mListeners = new Dictionary<GameEvent, List<EventHandler>>();

        public void AddListener(GameEvent type, EventHandler handler)
        {
            List<EventHandler> list;
            if (!mListeners.TryGetValue(type, out list))
            {
                list = new List<EventHandler>();
                mListeners.Add(type, list);
            }
            list.Add(handler);
        }

        public void RemoveListener(GameEvent type, EventHandler handler)
        {
            List<EventHandler> list;
            if (mListeners.TryGetValue(type, out list))
            {
                list.Remove(handler);
            }
        }

        public void TriggerEvent(GameEvent type, EventParameter parameter = null)
        {
            List<EventHandler> list;
            if (!mListeners.TryGetValue(type, out list))
            {
                return;
            }
            // Iterating over a copy lets a handler add or remove listeners during the call; such
            // changes take effect on the next trigger. A handler that throws stops the ones after
            // it.
            foreach (EventHandler handler in list.ToArray())
            {
                handler(type, parameter);
            }
        }
    }
}
