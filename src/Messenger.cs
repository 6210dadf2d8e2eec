/*
 * Static string-keyed event bus in three forms, for handlers with no, one or two arguments. Each
 * form, and each generic instantiation, has its own table, so Messenger<int> and Messenger<Times>
 * never see each other's events even under the same name. Handlers for a name are combined into
 * one multicast delegate, and Invoke calls them synchronously in the order they were added.
 */
using System.Collections.Generic;
using System;

public static class Messenger{
    /// <summary>
    /// Maps event names to their combined handler delegates.
    /// </summary>
    private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    public static void AddListener(string eventType, Callback handler){
        // Adding and removing hold this lock; Invoke reads the table without it.
        lock (eventTable){
            if(!eventTable.ContainsKey(eventType)){
                eventTable.Add(eventType,null);
            }
            // Combining with the null placeholder yields just the handler; adding the same handler
            // twice makes it run twice per Invoke.
            eventTable[eventType] = Delegate.Combine(eventTable[eventType], handler);
        }
    }

    public static void RemoveListener(string eventType, Callback handler)
    {
        lock (eventTable)
        {
            if (eventTable.ContainsKey(eventType))
            {
                // Delegate.Remove drops the last matching occurrence, and removing a handler that
                // was never added leaves the list unchanged.
                eventTable[eventType] = Delegate.Remove(eventTable[eventType], handler);
                // The name is removed once its last handler is gone, so the next Invoke finds no
                // entry.
                if (eventTable[eventType] == null)
                {
                    eventTable.Remove(eventType);
                }
            }
        }
    }

    public static void Invoke(string eventType){
        Delegate list;
        // Invoking a name with no listeners does nothing; an exception in one handler stops the
        // handlers after it.
        if(eventTable.TryGetValue(eventType, out list)){
            Callback listToInvoke = (Callback)list;
            if(listToInvoke != null){
                listToInvoke();
            }
        }
    }
}

/// <summary>
/// One-argument form with its own table for each T; the rules of the no-argument form apply.
/// </summary>
public static class Messenger<T>{
    private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    public static void AddListener(string eventType, Callback<T> handler){
        lock(eventTable){
            if(!eventTable.ContainsKey(eventType)){
                eventTable.Add(eventType,null);
            }

            eventTable[eventType] = Delegate.Combine(eventTable[eventType], handler);
        }
    }
    
    public static void RemoveListener(string eventType, Callback<T> handler)
    {
        lock (eventTable)
        {
            if (eventTable.ContainsKey(eventType))
            {
                eventTable[eventType] = Delegate.Remove(eventTable[eventType], handler);
                if (eventTable[eventType] == null)
                {
                    eventTable.Remove(eventType);
                }
            }
        }
    }

    public static void Invoke(string eventType, T arg1)
    {
        Delegate list;
        if (eventTable.TryGetValue(eventType, out list))
        {
            Callback<T> listToInvoke = (Callback<T>)list;
            if (listToInvoke != null)
            {
                listToInvoke(arg1);
            }
        }
    }
}


/// <summary>
/// Two-argument form with its own table for each pair T, U.
/// </summary>
public static class Messenger<T,U>{
    private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    public static void AddListener(string eventType, Callback<T,U> handler){
        lock(eventTable){
            if(!eventTable.ContainsKey(eventType)){
                eventTable.Add(eventType,null);
            }

            eventTable[eventType] = Delegate.Combine(eventTable[eventType], handler);
        }
    }
    
    public static void RemoveListener(string eventType, Callback<T,U> handler)
    {
        lock (eventTable)
        {
            if (eventTable.ContainsKey(eventType))
            {
                eventTable[eventType] = Delegate.Remove(eventTable[eventType], handler);
                if (eventTable[eventType] == null)
                {
                    eventTable.Remove(eventType);
                }
            }
        }
    }

    public static void Invoke(string eventType, T arg1, U arg2)
    {
        Delegate list;
        if (eventTable.TryGetValue(eventType, out list))
        {
            Callback<T,U> listToInvoke = (Callback<T,U>)list;
            if (listToInvoke != null)
            {
                listToInvoke(arg1, arg2);
            }
        }
    }
}
