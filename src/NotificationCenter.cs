/*
 * Keyed event bus: listeners subscribe under a uint key. A dispatch wraps an optional sender and
 * arguments in a Notification and invokes that key's multicast delegate synchronously, in
 * subscription order. Removing the last listener deletes the key, and HasEventListener guards each
 * dispatch. GetInstance hands out a shared instance, while objects built with the public
 * constructor keep their own separate table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Notification
{
    public GameObject sender;
    public EventArgs param;

    public Notification()
    {
    }

    public Notification(EventArgs param)
    {
        this.sender = null;
        this.param = param;
    }

    public Notification(GameObject sender, EventArgs param)
    {
        this.sender = sender;
        this.param = param;
    }
}

public class NotificationCenter
{
    private Dictionary<uint, NotificationDelegate> _EventListeners = new Dictionary<uint, NotificationDelegate>();
    private static NotificationCenter _NotificationCenter = null;
    private static readonly object locker = new object();

    public NotificationCenter()
    {
    }

    public static NotificationCenter GetInstance()
    {
        // Creates the shared instance when the field is still null; later calls return the same
        // object.
        if (_NotificationCenter == null)
            lock (locker)
                _NotificationCenter = new NotificationCenter();

        return _NotificationCenter;
    }

    public void AddEventListener(uint eventKey, NotificationDelegate listener)
    {
        if (!HasEventListener(eventKey))
        {
            // Seeds the key with null so the indexer read below does not throw. Adding a listener
            // to null yields the listener itself.
            _EventListeners[eventKey] = null;
        }
        _EventListeners[eventKey] += listener;
    }

    public void RemoveEventListener(uint eventKey, NotificationDelegate listener)
    {
        if (!HasEventListener(eventKey)) return;
        // Removes the last occurrence of that delegate from the invocation list; removing one that
        // was never added leaves the list unchanged.
        _EventListeners[eventKey] -= listener;
        if (_EventListeners[eventKey] == null) RemoveEventListener(eventKey);
    }

    public void RemoveEventListener(uint eventKey)
    {
        _EventListeners.Remove(eventKey);
    }

    public void PostDispatchEvent(uint eventKey, Notification notific)
    {
        if (!HasEventListener(eventKey)) return;
        _EventListeners[eventKey].Invoke(notific);
    }

    public void PostDispatchEvent(uint eventKey)
    {
        if (!HasEventListener(eventKey)) return;
        // With no arguments, listeners get a Notification whose sender and param are both null.
        _EventListeners[eventKey].Invoke(new Notification());
    }

    public void PostDispatchEvent(uint eventKey, EventArgs param)
    {
        if (!HasEventListener(eventKey)) return;
        _EventListeners[eventKey].Invoke(new Notification(param));
    }

    public void PostDispatchEvent(uint eventKey, GameObject sender, EventArgs param)
    {
        if (!HasEventListener(eventKey)) return;
        _EventListeners[eventKey].Invoke(new Notification(sender, param));
    }

    public bool HasEventListener(uint eventKey)
    {
        return _EventListeners.ContainsKey(eventKey);
    }
}
