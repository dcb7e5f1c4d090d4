/*
 * Checks the event extensions in one test. Two CancelEvent raises on an inactive parent reach its
 * listeners in the order they were added. A listener removed during a raise still hears that raise
 * but not the next, giving first, second, first. The Cancel listener and the child's listener hear
 * nothing, and calls on a null object do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EventTests
{
    [Fact]
    public void EventsReachOnlyTheirObjectAndTypeInOrderWhileListenersChange()
    {
        Engine.Reset();
        var parent = new GameObject("Parent");
        var child = new GameObject("Child");
        child.transform.SetParent(parent.transform, false);
        var heard = new List<string>();
        Action<CancelEvent> second = e => heard.Add("second");
        parent.AddEventListener<CancelEvent>(e => { heard.Add("first"); parent.RemoveEventListener(second); });
        parent.AddEventListener(second);
        parent.AddEventListener<Cancel>(e => heard.Add("cancel"));
        child.AddEventListener<CancelEvent>(e => heard.Add("child"));
        parent.SetActive(false);

        parent.RaiseEvent(new CancelEvent());
        parent.RaiseEvent(new CancelEvent());
        GameObject none = null;
        none.AddEventListener(second);
        none.RaiseEvent(new CancelEvent());

        Assert.Equal(new[] { "first", "second", "first" }, heard);
    }
}
