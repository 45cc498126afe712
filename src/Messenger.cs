/*
 * Keeps one multicast delegate per event name. The AddListener and RemoveListener overloads pass
 * their handler to Add and Remove, which combine it into the stored delegate or take it out. The
 * Broadcast overloads cast the stored delegate back to the Callback type of their arity and invoke
 * it. Every listener of one name must use the same Callback type and type arguments. On a mismatch
 * Delegate.Combine in Add throws, and a Broadcast with other type arguments fails its cast. The
 * table is static and shared program-wide until Cleanup.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Global message board: listeners are kept per event name and called in the order they were
/// added. Broadcasting a name nobody listens to does nothing.
/// </summary>
public static class Messenger
{
    /// <summary>
    /// A key stays in the table after its last listener is removed, and its value is then null.
    /// </summary>
    private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    public static void AddListener(string eventType, Callback handler)
    {
        Add(eventType, handler);
    }

    public static void AddListener<T>(string eventType, Callback<T> handler)
    {
        Add(eventType, handler);
    }

    public static void AddListener<T, U>(string eventType, Callback<T, U> handler)
    {
        Add(eventType, handler);
    }

    public static void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler)
    {
        Add(eventType, handler);
    }

    public static void RemoveListener(string eventType, Callback handler)
    {
        Remove(eventType, handler);
    }

    public static void RemoveListener<T>(string eventType, Callback<T> handler)
    {
        Remove(eventType, handler);
    }

    public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler)
    {
        Remove(eventType, handler);
    }

    public static void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler)
    {
        Remove(eventType, handler);
    }

    public static void Broadcast(string eventType)
    {
        Delegate d;
        // The null test covers a name whose listeners were all removed, for example one
        // AddListener followed by the matching RemoveListener.
        if (eventTable.TryGetValue(eventType, out d) && d != null)
        {
            ((Callback)d)();
        }
    }

    public static void Broadcast<T>(string eventType, T arg1)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d) && d != null)
        {
            ((Callback<T>)d)(arg1);
        }
    }

    public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d) && d != null)
        {
            ((Callback<T, U>)d)(arg1, arg2);
        }
    }

    public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d) && d != null)
        {
            ((Callback<T, U, V>)d)(arg1, arg2, arg3);
        }
    }

    /// <summary>
    /// Drops every listener of every event.
    /// </summary>
    public static void Cleanup()
    {
        eventTable.Clear();
    }

    // A delegate list is immutable, so a listener may add or remove listeners during a broadcast.
    private static void Add(string eventType, Delegate handler)
    {
        Delegate d;
        // For a new name d stays null and Combine returns the handler itself; adding the same
        // handler twice makes it run twice.
        eventTable.TryGetValue(eventType, out d);
        eventTable[eventType] = Delegate.Combine(d, handler);
    }

    private static void Remove(string eventType, Delegate handler)
    {
        Delegate d;
        if (eventTable.TryGetValue(eventType, out d))
        {
            // Delegate.Remove takes out only the last matching occurrence, and a handler that was
            // never added leaves the list unchanged.
            eventTable[eventType] = Delegate.Remove(d, handler);
        }
    }
}
