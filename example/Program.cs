/*
 * Plays the game's scripts from a command script on standard input. Main first gives every
 * SendType a handler that prints the message, then passes each input line to Execute until the
 * input ends. Execute sets Java answers at once. Any other command first builds the scene through
 * BuildScene when no active XSSdkCallback is found, and then feeds a native callback, runs frames,
 * clicks a button or prints state. PrintState reads the singletons and windows and prints their
 * values, using Show for JSON and Path for object paths.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: does for the game's scripts what Unity and the Android device do, and no more. It reads
/// commands from standard input, one a line (see README.md).
/// </summary>
public static class Host
{
    public static void Main()
    {
        foreach (SendType type in Enum.GetValues(typeof(SendType)))
        {
            SendType sent = type;
            // Each handler prints the type it was registered for and then every argument through
            // Show, so HBBeansChange sent with 5 prints "[send] HBBeansChange 5".
            Send.RegisterMsg(type, args => Console.WriteLine("[send] " + sent + " " + string.Join(" ", Array.ConvertAll(args, Show))));
        }
        string line;
        while ((line = Console.ReadLine()) != null)
            Execute(line);
    }

    public static void Execute(string line)
    {
        line = line.Trim();
        // Blank lines and lines starting with # do nothing and build no scene.
        if (line.Length == 0 || line.StartsWith("#"))
            return;
        // Splits at the first space only: "java getId 42" gives the command "java" and the rest
        // "getId 42".
        string[] parts = line.Split(' ', 2);
        string command = parts[0], rest = parts.Length > 1 ? parts[1].Trim() : "";
        // This is handled before the scene check, so answers can be set before the first other
        // command builds the scene.
        if (command == "java")
        {
            // What the Android SDK answers for a method from now on.
            string[] answer = rest.Split(' ', 2);
            // A name with no value is answered with an empty string: "java getId" sets
            // Answers["getId"] to "".
            AndroidJavaObject.Answers[answer[0]] = answer.Length > 1 ? answer[1].Trim() : "";
            return;
        }
        // FindObjectOfType sees only objects active in the hierarchy. The scene is therefore built
        // on the first command other than java, even an unknown one, and built again if that
        // object is later inactive or destroyed.
        if (UnityEngine.Object.FindObjectOfType<XSSdkCallback>() == null)
            BuildScene();
        switch (command)
        {
            case "native":
                UnityEngine.Object.FindObjectOfType<XSSdkCallback>().callback(rest);
                break;
            case "run":
                // Parsed with the invariant culture, so "0.5" reads as half a second on any
                // locale; Run then plays Math.Round(0.5 * 30) = 15 frames.
                PlayerLoop.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "click":
                // The argument is a path of names from a root, such as HBLuckEnter/Button, and
                // only an active object is found.
                GameObject target = GameObject.Find(rest);
                if (target)
                    target.GetComponent<Button>().onClick.Invoke();
                else
                    Console.WriteLine("no active object at " + rest);
                break;
            case "state":
                PrintState();
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                break;
        }
    }

    /// <summary>
    /// Builds what the game's scene and prefabs hold.
    /// </summary>
    public static void BuildScene()
    {
        new GameObject("HBMgr").AddComponent<HBMgr>();
        new GameObject("XSSdkCallback").AddComponent<XSSdkCallback>();
        GameObject ui = new GameObject("UIRootTwoD");
        // The modal canvas sits under the UI root, and the root's field is set by hand, as the
        // scene would set it.
        Canvas modal = new GameObject("ModalCanvas").AddComponent<Canvas>();
        modal.transform.SetParent(ui.transform);
        ui.AddComponent<UIRootTwoD>().modalCanvas = modal;

        GameObject luck = new GameObject("HBLuckEnter");
        // The button child is placed before HBLuckEnter is added, because AddComponent runs the
        // new component's Awake at once.
        new GameObject("Button").AddComponent<Button>().transform.SetParent(luck.transform);
        luck.AddComponent<HBLuckEnter>();

        GameObject drops = new GameObject("HBDrops");
        for (int i = 0; i < 3; i++)
            new GameObject("Pos" + i).transform.SetParent(drops.transform);
        HBDropCtrl.Instance.Init(drops);

        GameObject drop = new GameObject("HBDrop");
        drop.AddComponent<Button>();
        new GameObject("fx").transform.SetParent(drop.transform);
        // Resources.Add takes the prefab and its children out of the scene, so Find,
        // FindObjectOfType and frames ignore them; ObjectPool later loads the prefab by this path.
        Resources.Add("HB/HBDrop", drop);
        GameObject fx = new GameObject("FxHB");
        fx.AddComponent<FXHBProxy>();
        Resources.Add("HB/FxHB", fx);
    }

    static void PrintState()
    {
        HBSDKMgr sdk = HBSDKMgr.Instance;
        Console.WriteLine("shown count: " + sdk.curHBCount);
        // Only an active window is found, so a hidden one prints as hidden.
        HBRewardWindow window = UnityEngine.Object.FindObjectOfType<HBRewardWindow>();
        Console.WriteLine("reward window: " + (window ? "shown " + Show(window.config) : "hidden"));
        MsgTipWindow tip = UnityEngine.Object.FindObjectOfType<MsgTipWindow>();
        Console.WriteLine("tip: " + (tip ? "shown " + Show(tip.msg) : "hidden"));
        foreach (Transform slot in GameObject.Find("HBDrops").transform)
        {
            // The first active child of a slot counts as its drop. A slot whose children are all
            // inactive prints empty.
            HBDropProxy drop = null;
            foreach (Transform child in slot)
                if (drop == null && child.gameObject.activeSelf)
                    drop = child.GetComponent<HBDropProxy>();
            Console.WriteLine(slot.gameObject.name + ": " + (drop ? Path(drop.transform) + " at " + drop.transform.localPosition + " ready " + drop.isReady : "empty"));
        }
        HBMgr m = HBMgr.Instance;
        // The anonymous object serializes to JSON keyed by the field names.
        Console.WriteLine("flags: " + Show(new { m.HBRedeemClick, m.HBRedeem, m.HBDailyTourial, m.HBTaskToturial, m.HBDotTip, m.canRefreshRecord, m.ShowHBDailyBtn, m.isTaskOpen, m.isRankingOpen }));
        Console.WriteLine("withdraw configs: " + Show(sdk.withDrawList));
        Console.WriteLine("withdraw records: " + Show(sdk.recordList));
        Console.WriteLine("announcements: " + Show(sdk.AnnouncementList));
    }

    static string Path(Transform t)
    {
        // Recurses up to the root, so the path reads root first, as in HBDrops/Pos0.
        return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
    }

    static string Show(object value)
    {
        // Engine objects print by name and anything else as JSON, so a string comes out quoted and
        // null as null.
        return value is UnityEngine.Object o ? o.name : JsonConvert.SerializeObject(value);
    }
}
