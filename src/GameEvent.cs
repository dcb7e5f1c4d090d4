using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Base of every event. An event is raised on one GameObject and reaches only the listeners added
/// there for its type.
/// </summary>
public class GameEvent
{
}

/// <summary>
/// Adds, removes and raises listeners on a GameObject, or on a Component's GameObject. Listeners are
/// called in the order they were added, whether the object is active or not; a null object is
/// nothing to do.
/// </summary>
public static class GameEventExtensions
{
    static readonly ConditionalWeakTable<GameObject, Dictionary<Type, List<Delegate>>> listeners =
        new ConditionalWeakTable<GameObject, Dictionary<Type, List<Delegate>>>();

    static List<Delegate> Listeners<T>(GameObject obj)
    {
        var byType = listeners.GetOrCreateValue(obj);
        if (!byType.TryGetValue(typeof(T), out var list))
        {
            byType[typeof(T)] = list = new List<Delegate>();
        }
        return list;
    }

    public static void AddEventListener<T>(this GameObject obj, Action<T> listener) where T : GameEvent
    {
        if (obj != null) Listeners<T>(obj).Add(listener);
    }

    public static void RemoveEventListener<T>(this GameObject obj, Action<T> listener) where T : GameEvent
    {
        if (obj != null) Listeners<T>(obj).Remove(listener);
    }

    /// <summary>
    /// Calls the listeners present when raising starts, so a listener may add or remove listeners.
    /// </summary>
    public static void RaiseEvent<T>(this GameObject obj, T e) where T : GameEvent
    {
        if (obj == null) return;
        foreach (Action<T> listener in Listeners<T>(obj).ToArray())
        {
            listener(e);
        }
    }

    public static void AddEventListener<T>(this Component c, Action<T> listener) where T : GameEvent
    {
        if (c != null) c.gameObject.AddEventListener(listener);
    }

    public static void RemoveEventListener<T>(this Component c, Action<T> listener) where T : GameEvent
    {
        if (c != null) c.gameObject.RemoveEventListener(listener);
    }

    public static void RaiseEvent<T>(this Component c, T e) where T : GameEvent
    {
        if (c != null) c.gameObject.RaiseEvent(e);
    }
}
