using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The game's singletons are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new scene with no SDK answers, and drives it through the host's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly List<(SendType, Action<object[]>)> handlers = new List<(SendType, Action<object[]>)>();

    protected GameTest()
    {
        PlayerLoop.Unload();
        AndroidJavaObject.Answers.Clear();
        AndroidJavaObject.Calls.Clear();
    }

    protected static HBSDKMgr Sdk => HBSDKMgr.Instance;
    protected static List<string> Calls => AndroidJavaObject.Calls;

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Host.Execute(line);
    }

    protected static void Native(string action, string jsonData)
    {
        Host.Execute("native {\"action\":\"" + action + "\",\"jsonData\":" + jsonData + "}");
    }

    protected static string Logged(Action act)
    {
        TextWriter old = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        try { act(); }
        finally { System.Console.SetOut(old); }
        return log.ToString();
    }

    /// <summary>The arguments of each message of that type sent from now on.</summary>
    protected List<object[]> Sent(SendType type)
    {
        List<object[]> sent = new List<object[]>();
        Action<object[]> handler = sent.Add;
        Send.RegisterMsg(type, handler);
        handlers.Add((type, handler));
        return sent;
    }

    public void Dispose()
    {
        foreach ((SendType type, Action<object[]> handler) in handlers)
            Send.UnregisterMsg(type, handler);
    }
}
