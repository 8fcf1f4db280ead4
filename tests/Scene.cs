using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the parts of the game's scene that a test needs, on the Unity stand-in, and plays it.
/// </summary>
static class Scene
{
    static TextWriter log = TextWriter.Null;
    static StringWriter text = new StringWriter();

    /// <summary>What the scripts and the stand-in printed since the last Reset.</summary>
    public static string Output
    {
        get { lock (log) return text.ToString(); }
    }

    /// <summary>A cleared scene. The ad config's fixed address goes through a loopback port where nothing listens, unless a test serves it.</summary>
    public static void Reset()
    {
        Host.Clear();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
        text = new StringWriter();
        log = TextWriter.Synchronized(text);
        Console.SetOut(log);
    }

    /// <summary>Frames of 0.1 s of game time.</summary>
    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10); i++)
        {
            Host.Frame(0.1f);
        }
    }

    /// <summary>Frames in real time, for up to 10 s, until done.</summary>
    public static void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Host.Frame(0.01f);
            Thread.Sleep(10);
        }
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    public static Button Button(GameObject panel, string name)
    {
        return Child(panel.transform.Find("bg")?.gameObject ?? Child(panel, "bg"), name).AddComponent<Button>();
    }

    /// <summary>The Canvas with its UIGameManager and panels, activated once built, as a loaded scene is.</summary>
    public static UIGameManager Canvas()
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        canvas.AddComponent<CanvasScaler>();
        UIGameManager manager = canvas.AddComponent<UIGameManager>();
        foreach (PanelName name in Enum.GetValues<PanelName>())
        {
            Child(canvas, name.ToString()).AddComponent<BasePanel>();
        }
        canvas.SetActive(true);
        return manager;
    }

    public static AdmobInterface Ads()
    {
        AdmobInterface ad = new GameObject("AdmobInterface").AddComponent<AdmobInterface>();
        ad.gdt = new GameObject("GdtAd").AddComponent<GdtAd>();
        ad.ttad = new GameObject("TtadManager").AddComponent<TtadManager>();
        return ad;
    }
}
