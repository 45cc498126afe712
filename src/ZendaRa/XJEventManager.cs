using System;
using System.Collections.Generic;

namespace ZendaRa
{
    /// <summary>
    /// Named events with System.EventHandler listeners. A post calls the listeners at once, in the
    /// order they were added; listeners added or removed during a post take effect from the next
    /// post.
    /// </summary>
    public class XJEventManager : Singleton<XJEventManager>
    {
        private Dictionary<string, EventHandler> listeners = new Dictionary<string, EventHandler>();

        public void AddListener(string eventName, EventHandler handler)
        {
            EventHandler current;
            listeners.TryGetValue(eventName, out current);
            listeners[eventName] = current + handler;
        }

        public void RemoveListener(string eventName, EventHandler handler)
        {
            EventHandler current;
            if (listeners.TryGetValue(eventName, out current))
            {
                listeners[eventName] = current - handler;
            }
        }

        public void PostNotification(string eventName, object sender, EventArgs e)
        {
            EventHandler current;
            if (listeners.TryGetValue(eventName, out current) && current != null)
            {
                current(sender, e);
            }
        }
    }
}
