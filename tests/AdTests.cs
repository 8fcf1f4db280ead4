/*
 * Drives AdmobInterface, GdtAd and TtadManager through Scene and Host and checks what they print
 * to Scene.Output. The config test serves the fixed config address from a loopback proxy and waits
 * in real time, since the fetch runs asynchronously; the other tests play fixed game time. Plugin
 * calls are matched in the output by regular expressions, so a test sees which network was called,
 * with what arguments, and how often. Each case starts from Scene.Reset, which clears the shared
 * scene and output and resets the proxy.
 */
using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class AdTests
{
    [Fact]
    public async Task StartTakesEachNonEmptyConfigValueAndKeepsTheDefaultsWhenTheFetchFails()
    {
        Scene.Reset();
        // Port 0 lets the system pick a free port, and the listener answers as the HTTP proxy, so
        // the request line it reads carries the full URL that the first assertion checks.
        TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
        proxy.Start();
        Task<string> request = Task.Run(() =>
        {
            using (TcpClient client = proxy.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(client.GetStream()))
            {
                string head = reader.ReadLine();
                // Headers are read up to the blank line that ends them, so the reply goes out only
                // after the whole request has arrived.
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                // CP is empty here, and the assertion expects CP to keep its default CSJ while the
                // other three take GDT.
                string body = "{\"Banner\":\"GDT\",\"CP\":\"\",\"INFO\":\"GDT\",\"VIDEO\":\"GDT\"}";
                client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body));
                return head;
            }
        });
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
        AdmobInterface ad = new GameObject("AdmobInterface").AddComponent<AdmobInterface>();
        // All four values start as CSJ, so VIDEO reads GDT only once the served config has been
        // applied.
        Scene.RunUntil(() => ad.VIDEO == "GDT");
        proxy.Stop();

        Assert.StartsWith("GET http://ad.config.example/zt.json ", await request);
        Assert.Equal(new[] { "GDT", "CSJ", "GDT", "GDT" }, new[] { ad.Banner, ad.CP, ad.INFO, ad.VIDEO });

        // After Reset the proxy is port 9 on loopback with nothing listening, so the fetch fails
        // and all four values stay CSJ; the wait ends once "VIDEO:" appears in the output.
        Scene.Reset();
        ad = new GameObject("AdmobInterface").AddComponent<AdmobInterface>();
        Scene.RunUntil(() => Scene.Output.Contains("VIDEO:"));

        Assert.Contains("GET http://ad.config.example/zt.json failed", Scene.Output);
        Assert.Equal(new[] { "CSJ", "CSJ", "CSJ", "CSJ" }, new[] { ad.Banner, ad.CP, ad.INFO, ad.VIDEO });
    }

    [Fact]
    public void CallsGoToTheNetworkTheirValueNamesAndEverySixthInterstitialShows()
    {
        Scene.Reset();
        AdmobInterface ad = Scene.Ads();
        // Calls are counted only in output after from, so whatever these 2.5 s of startup print is
        // left out.
        Scene.Run(2.5f);

        foreach ((string network, string calls, string interstitial) in new[] {
            ("GDT", "ShowBanner HidBanner ShowNativeFK HidNativeFK", " ShowInters"),
            ("CSJ", "BannerloadExpressAd_600_90 CloseBanner600_90 BannerloadExpressAd_600_500_custom CloseBanner600_500_custom", " InteractionloadAd"),
            ("none", "", "") })
        {
            int from = Scene.Output.Length;
            // Each bridge call prints as "[Android] receiver.Method()"; only the names of calls
            // with no arguments are kept, in the order printed.
            string Calls() => string.Join(" ", Regex.Matches(Scene.Output.Substring(from), @"\[Android\] \S+\.(\w+)\(\)").Select(m => m.Groups[1].Value));
            ad.Banner = ad.INFO = ad.CP = network;
            ad.ShowBanner();
            ad.HideBanner();
            ad.ShowRect();
            ad.HiddenShowRect();
            // The interstitial counter runs on across networks: the sixth call of each round is
            // call 6 for GDT, 12 for CSJ and 18 for none, which prints nothing at all.
            for (int i = 0; i < 5; i++)
            {
                ad.ShowInterstitialIE();
            }
            Assert.Equal(calls, Calls());
            ad.ShowInterstitialIE();
            Assert.Equal(calls + interstitial, Calls());
        }

        // A second AdmobInterface is destroyed within one frame while instance stays on the first;
        // == null is true for it because Unity equality treats a destroyed object as null.
        AdmobInterface second = new GameObject("Second").AddComponent<AdmobInterface>();
        Host.Frame(0);
        Assert.Same(ad, AdmobInterface.instance);
        Assert.True(second == null);

        Action completed = () => { };
        Action failed = () => { };
        // Registering again replaces the earlier pair of callbacks rather than adding to it.
        ad.RegisterEvent(() => { }, () => { });
        ad.RegisterEvent(completed, failed);
        Assert.Same(completed, ad.OnCompletedRewardVideo);
        Assert.Same(failed, ad.OnFailedRewardVideo);
    }

    [Fact]
    public void BackTwiceWithinOneAndAHalfSecondsQuitsAfterOneToast()
    {
        // A press is held for frames; only the frame it goes down counts.
        foreach ((int frames, float gap, int toasts, bool quits) in new[] { (1, 0.1f, 1, true), (1, 2f, 2, false), (5, 2f, 2, false) })
        {
            Scene.Reset();
            // The first 0.1 s frame lets GdtAd start before the first press.
            new GameObject("GdtAd").AddComponent<GdtAd>();
            Host.Frame(0.1f);
            // Cases: a second press 0.1 s later quits after one toast; presses 2 s apart give two
            // toasts and no quit, and holding each for 5 frames still counts as one press each.
            Host.Press(KeyCode.Escape, frames);
            Scene.Run(gap);
            Host.Press(KeyCode.Escape, frames);
            Host.Frame(0.1f);

            Assert.Equal(toasts, Regex.Matches(Scene.Output, @"\[Toast\]").Count);
            Assert.Equal(quits, Host.HasQuit);
        }
    }

    [Fact]
    public void EachNetworkSetsUpItsPluginThenReportsTheRewardToTheCallback()
    {
        // GdtAd keeps its callback after running it; TtadManager runs it once.
        foreach ((string network, string receiver, string side, string calls, int rewards) in new[] {
            ("GDT", "GdtAd", @"currentActivity", "Init(YOUR_GDT_APP_ID, YOUR_GDT_BANNER_ID, YOUR_GDT_INTERSTITIAL_ID, YOUR_GDT_VIDEO_ID, YOUR_GDT_NATIVE_ID) "
                + "InitBanner() InitRward(GdtAd) InitNativeFK(0, 0, 0, 0, 0, 0) InitInters() ShowReward()", 2),
            ("CSJ", "TtadManager", @"GetInstance\(TtadManager\)", "Init(YOUR_CSJ_APP_ID, 0, YOUR_CSJ_BANNER_600_500_ID, YOUR_CSJ_BANNER_600_90_ID, YOUR_CSJ_INTERACTION_ID, 0, 0, YOUR_CSJ_REWARD_VIDEO_V_ID, 0, 0) "
                + "Init_Banner600_90(0, 0, 0, 350) Init_Banner600_500(0, 0, 0, 0, 0, 0) Init_Interaction() Init_VRewardVideo(TtadManager) VRewardVideo()", 1) })
        {
            Scene.Reset();
            AdmobInterface ad = Scene.Ads();
            // VIDEO is set before the startup frames, and the expected calls show it decides which
            // network's plugin the reward video goes to.
            ad.VIDEO = network;
            Scene.Run(2.5f);
            int count = 0;
            ad.ShowRewardVideo(() => count++);
            // The message plays the plugin reporting a finished video to its receiver object.
            GameObject.Find(receiver).SendMessage("TestBackCall");

            // side picks out calls on one network's plugin object; the capture runs from the
            // method name to the last ')' on the line, so the arguments are compared too.
            Assert.Equal(calls, string.Join(" ", Regex.Matches(Scene.Output, side + @"\.(\w+\(.*\))").Select(m => m.Groups[1].Value)));
            Assert.Equal(rewards, count);
        }
    }
}
