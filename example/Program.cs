// The start: plays, on the Unity stand-in in stubs/UnityEngine, the scene that Unity would load.
// Each word read from standard input is a KeyCode name, held for six frames; "Escape Escape"
// quits through GdtAd's double back. On quitting, the scene is printed.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

// The Canvas is built inactive and then activated, so that Awake finds its children and wired
// fields, as it does in a loaded scene.
GameObject canvas = new GameObject("Canvas");
canvas.SetActive(false);
canvas.AddComponent<CanvasScaler>();
canvas.AddComponent<UIGameManager>();
foreach (string panel in new[] { "StartImage", "Hint", "Answer" })
{
    Child(canvas, panel).AddComponent<BasePanel>();
}
GameObject review = Child(canvas, "ReviewPanel");
GameObject reviewBg = Child(review, "bg");
Button(reviewBg, "NoThanksBtn");
Button(reviewBg, "ReviewBtn");
review.AddComponent<ReviewPanel>();
GameObject ad2 = Child(canvas, "Ad2Panel");
Button(Child(ad2, "bg"), "CloseBtn");
ad2.AddComponent<Ad2Panel>();
GameObject notNet = Child(canvas, "NotNet");
notNet.SetActive(false);
GameObject waitPanel = Child(canvas, "WaitPanel");
waitPanel.SetActive(false);
NetConnect netConnect = Child(canvas, "NetConnect").AddComponent<NetConnect>();
netConnect.startPos = Child(canvas, "StartPos").transform;
netConnect.endPos = Child(canvas, "EndPos").transform;
canvas.SetActive(true);

GameObject mainCamera = new GameObject("Main Camera");
mainCamera.AddComponent<AudioSource>();
mainCamera.AddComponent<UICamera>();

GdtAd gdt = new GameObject("GdtAd").AddComponent<GdtAd>();
TtadManager ttad = new GameObject("TtadManager").AddComponent<TtadManager>();
AdmobInterface admob = new GameObject("AdmobInterface").AddComponent<AdmobInterface>();
admob.gdt = gdt;
admob.ttad = ttad;

new GameObject("IAPManager").AddComponent<IAPManager>().waitPanel = waitPanel;
new GameObject("Inter").AddComponent<Inter>().notNet = notNet;

ConcurrentQueue<string> words = new ConcurrentQueue<string>();
new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null)
    {
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            words.Enqueue(word);
        }
    }
}) { IsBackground = true }.Start();

Stopwatch clock = Stopwatch.StartNew();
TimeSpan last = TimeSpan.Zero;
while (!Host.HasQuit)
{
    Thread.Sleep(16);
    if (words.TryDequeue(out string word))
    {
        if (Enum.TryParse(word, out KeyCode key))
        {
            Host.Press(key, 6);
        }
        else
        {
            Console.WriteLine("Not a key: " + word);
        }
    }
    TimeSpan now = clock.Elapsed;
    Host.Frame((float)(now - last).TotalSeconds);
    last = now;
}
Console.Write(Host.Describe());

static GameObject Child(GameObject parent, string name)
{
    GameObject child = new GameObject(name);
    child.transform.SetParent(parent.transform, false);
    return child;
}

// A button with a Text child that holds its key, which LocalizationText replaces.
static void Button(GameObject parent, string name)
{
    GameObject button = Child(parent, name);
    button.AddComponent<Button>();
    GameObject label = Child(button, "Text");
    label.AddComponent<Text>().text = name;
    label.AddComponent<LocalizationText>();
}
