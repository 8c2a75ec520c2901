/*
 * Keeps one multicast Action per event name; registering combines a listener into it and removing
 * subtracts it.
 */
using System;
using System.Collections.Generic;

public static class EventManager
{
    static Dictionary<string, Action<EventParam>> listeners = new Dictionary<string, Action<EventParam>>();

    public static void RegisterListener(string eventName, Action<EventParam> listener)
    {
        Action<EventParam> current;
        listeners.TryGetValue(eventName, out current);
        // For a new name current is null, and null plus a listener is just that listener.
        listeners[eventName] = current + listener;
    }

    public static void RemoveListener(string eventName, Action<EventParam> listener)
    {
        Action<EventParam> current;
        if (listeners.TryGetValue(eventName, out current))
        {
            // Removing the last listener leaves null stored under the name.
            listeners[eventName] = current - listener;
        }
    }
}
