/*
 * Keeps one multicast delegate per SendType: RegisterMsg combines a handler into it, UnregisterMsg
 * takes one out, and SendMsg calls the current handlers in order of registration with the same
 * args array.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Message hub: every handler registered for a type gets the arguments sent with it.
/// </summary>
public static class Send
{
    private static Dictionary<SendType, Action<object[]>> handlers = new Dictionary<SendType, Action<object[]>>();

    public static void RegisterMsg(SendType type, Action<object[]> handler)
    {
        Action<object[]> current;
        handlers.TryGetValue(type, out current);
        // A missing entry gives null, and null plus a handler is that handler; registering the
        // same handler twice makes it run twice.
        handlers[type] = current + handler;
    }

    public static void UnregisterMsg(SendType type, Action<object[]> handler)
    {
        Action<object[]> current;
        if (handlers.TryGetValue(type, out current))
            handlers[type] = current - handler;
    }

    public static void SendMsg(SendType type, params object[] args)
    {
        Action<object[]> current;
        if (handlers.TryGetValue(type, out current) && current != null)
            current(args);
    }
}
