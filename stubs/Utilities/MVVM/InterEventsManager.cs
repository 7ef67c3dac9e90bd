// Stand-in for the Utilities library: application-wide events kept under keys.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Utilities.MVVM;

/// <summary>Identifies one event of an events manager.</summary>
public class EventKey { }

public class DataEventArgs<T> : EventArgs {
    public DataEventArgs(T data) {
        Data = data;
    }

    public T Data { get; }
}

/// <summary>The handlers of each event, by key.</summary>
public class EventSet {
    readonly Dictionary<EventKey, Delegate> handlers = new Dictionary<EventKey, Delegate>();

    public void Add(EventKey key, Delegate handler) {
        lock (handlers) handlers[key] = Delegate.Combine(handlers.GetValueOrDefault(key), handler);
    }

    public void Remove(EventKey key, Delegate handler) {
        lock (handlers) handlers[key] = Delegate.Remove(handlers.GetValueOrDefault(key), handler);
    }

    /// <summary>Calls each handler of the event with the sender and args.</summary>
    public void Raise(EventKey key, object sender, EventArgs e) {
        Delegate d;
        lock (handlers) d = handlers.GetValueOrDefault(key);
        try {
            d?.DynamicInvoke(sender, e);
        } catch (TargetInvocationException ex) when (ex.InnerException != null) {
            ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
        }
    }
}

public class InterEventsManager {
    protected EventSet EventSet { get; } = new EventSet();
}
