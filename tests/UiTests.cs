/*
 * Builds the canvas or single panels through Scene and checks UIGameManager, BasePanel and the
 * panel scripts against saved preferences, screen size, network reachability and purchase results.
 * Panels show and hide through their CanvasGroup, and Shown reads that state back from the
 * manager. Preferences and fields are set before a script's first frame, since the scripts read
 * them at startup.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    /// <summary>
    /// Names the panels whose IsShow is true, in panelList order, separated by spaces.
    /// </summary>
    static string Shown(UIGameManager manager)
    {
        return string.Join(" ", manager.panelList.Where(p => p.Value.IsShow).Select(p => p.Key));
    }

    [Fact]
    public void ManagerLoadsTheSavedFlagsRegistersThePanelsAndOpensOneAtATime()
    {
        Scene.Reset();
        // The flags are saved before the canvas is built so the manager finds them on its first
        // frame.
        PlayerPrefs.SetInt(PersonData.isBuy, 1);
        PlayerPrefs.SetInt("isShow", 1);
        UIGameManager manager = Scene.Canvas();
        Host.Frame(0);

        Assert.Equal(new object[] { 1, 1, true }, new object[] { manager.isBuy, manager.isShow, manager.openHit });
        // The keys follow the PanelName order in which Scene.Canvas creates the panels.
        Assert.Equal(new[] { PanelName.StartImage, PanelName.Hint, PanelName.Answer }, manager.panelList.Keys);
        manager.OpenPanel(PanelName.StartImage);
        Assert.Equal("StartImage", Shown(manager));
        manager.OpenHit();
        Assert.Equal("Hint", Shown(manager));
        manager.OpenAnswer();
        Assert.Equal("Answer", Shown(manager));
        // With openHit false, OpenHit leaves the open panel as it was.
        manager.openHit = false;
        manager.OpenHit();
        Assert.Equal("Answer", Shown(manager));
        manager.Comment();
        Assert.Contains("OpenURL market://details?id=", Scene.Output);
    }

    [Fact]
    public void CameraScalesTheCanvasTurnsPanelsInLandscapeAndOpensTheStartImage()
    {
        // Both expected scales are the shorter side over 640: 1080 / 640 = 1.6875 and 1125 / 640 =
        // 1.7578125; the landscape screen also turns every panel by 90 degrees.
        foreach ((int width, int height, float scale, float turn) in new[] { (1080, 1920, 1.6875f, 0f), (2436, 1125, 1.7578125f, 90f) })
        {
            Scene.Reset();
            Host.SetScreen(width, height);
            UIGameManager manager = Scene.Canvas();
            GameObject camera = new GameObject("Main Camera");
            AudioSource audio = camera.AddComponent<AudioSource>();
            camera.AddComponent<UICamera>();
            Host.Frame(0);

            Assert.Equal(scale, manager.GetComponent<CanvasScaler>().scaleFactor);
            Assert.All(manager.panelList.Values, panel => Assert.Equal(turn, panel.transform.localEulerAngles.z));
            // The manager takes its audio source from the AudioSource on the Main Camera.
            Assert.Same(audio, manager.audioSource);
            Assert.Equal("StartImage", Shown(manager));
        }
    }

    [Fact]
    public void PanelShowsAndHidesThroughItsCanvasGroup()
    {
        Scene.Reset();
        BasePanel panel = new GameObject("Hint").AddComponent<BasePanel>();
        Host.Frame(0);
        // The test adds no CanvasGroup, so BasePanel's startup supplies it.
        CanvasGroup group = panel.GetComponent<CanvasGroup>();

        panel.Hide();
        Assert.Equal(new object[] { false, 0f, false }, new object[] { panel.IsShow, group.alpha, group.blocksRaycasts });
        panel.Show();
        Assert.Equal(new object[] { true, 1f, true }, new object[] { panel.IsShow, group.alpha, group.blocksRaycasts });
        // Hide leaves the object active; only the group's alpha and raycast blocking change.
        Assert.True(panel.gameObject.activeSelf);
    }

    [Fact]
    public void AdPanelHidesAtStartAndOnItsCloseButton()
    {
        Scene.Reset();
        GameObject panel = new GameObject("Ad2Panel");
        // Scene.Button puts CloseBtn under a bg child of the panel.
        Button close = Scene.Button(panel, "CloseBtn");
        panel.AddComponent<Ad2Panel>();
        Host.Frame(0);
        Assert.False(panel.activeSelf);

        panel.SetActive(true);
        close.onClick.Invoke();
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void ReviewPanelHidesAtStartAndAsksForAReviewOnce()
    {
        Scene.Reset();
        UIGameManager manager = Scene.Canvas();
        GameObject panel = new GameObject("ReviewPanel");
        Button noThanks = Scene.Button(panel, "NoThanksBtn");
        Button review = Scene.Button(panel, "ReviewBtn");
        panel.AddComponent<ReviewPanel>();
        Host.Frame(0);
        Assert.False(panel.activeSelf);

        panel.SetActive(true);
        noThanks.onClick.Invoke();
        Assert.False(panel.activeSelf);
        // No thanks hides the panel without setting isShow.
        Assert.Equal(0, manager.isShow);
        for (int i = 0; i < 2; i++)
        {
            panel.SetActive(true);
            review.onClick.Invoke();
            Assert.False(panel.activeSelf);
        }
        // Two review clicks open the store page only once, and the flag is kept both on the
        // manager and in PlayerPrefs.
        Assert.Single(Regex.Matches(Scene.Output, "OpenURL market://"));
        Assert.Equal(1, manager.isShow);
        Assert.Equal(1, PlayerPrefs.GetInt("isShow"));
    }

    [Fact]
    public void PurchasesHideTheWaitPanelAndTheRemovalOpensHintsAndAnswers()
    {
        Scene.Reset();
        UIGameManager manager = Scene.Canvas();
        GameObject wait = new GameObject("WaitPanel");
        wait.SetActive(false);
        IAPManager iap = new GameObject("IAPManager").AddComponent<IAPManager>();
        iap.waitPanel = wait;
        Host.Frame(0);

        iap.ShowWaitPanel();
        // With calls at 0 s and 3 s, the panel is still up at 7 s and down by 8.5 s.
        Scene.Run(3);
        iap.ShowWaitPanel();
        Scene.Run(4);
        Assert.True(wait.activeSelf);
        Scene.Run(1.5f);
        Assert.False(wait.activeSelf);

        iap.ShowWaitPanel();
        // A failed purchase hides the panel at once.
        iap.OnPurchaseFailed(new Product(), PurchaseFailureReason.UserCancelled);
        Assert.False(wait.activeSelf);

        iap.ShowWaitPanel();
        // Removing the ads saves isBuy, sets it and openHit on the manager, and opens the Answer
        // panel.
        iap.OnPurchaseRemove(new Product());
        Assert.False(wait.activeSelf);
        Assert.Equal(new object[] { 1, 1, true }, new object[] { PlayerPrefs.GetInt(PersonData.isBuy), manager.isBuy, manager.openHit });
        Assert.Equal("Answer", Shown(manager));
    }

    [Fact]
    public void NoInternetOverlayShowsEveryTenSecondsWhileOfflineAndUnpaid()
    {
        Scene.Reset();
        UIGameManager manager = Scene.Canvas();
        GameObject notNet = new GameObject("NotNet");
        notNet.SetActive(false);
        new GameObject("Inter").AddComponent<Inter>().notNet = notNet;
        Host.SetReachability(NetworkReachability.NotReachable);

        // Offline and unpaid, the overlay is still off at 9.5 s and on by 10.5 s.
        Scene.Run(9.5f);
        Assert.False(notNet.activeSelf);
        Scene.Run(1);
        Assert.True(notNet.activeSelf);
        // Being paid, and later being online, keeps it off through the next 10 s check.
        manager.isBuy = 1;
        Scene.Run(10);
        Assert.False(notNet.activeSelf);
        manager.isBuy = 0;
        Scene.Run(10);
        Assert.True(notNet.activeSelf);
        Host.SetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
        Scene.Run(10);
        Assert.False(notNet.activeSelf);
    }

    [Fact]
    public void ConnectPanelGoesUnderEndPosAndShowsOnlyWhenOfflineAndUnpaid()
    {
        foreach ((NetworkReachability network, int isBuy, string parent) in new[] {
            (NetworkReachability.NotReachable, 0, "EndPos"),
            (NetworkReachability.NotReachable, 1, "StartPos"),
            (NetworkReachability.ReachableViaLocalAreaNetwork, 0, "StartPos") })
        {
            Scene.Reset();
            Host.SetReachability(network);
            PlayerPrefs.SetInt(PersonData.isBuy, isBuy);
            Scene.Canvas();
            GameObject panel = new GameObject("NetConnect");
            // The panel is activated only after startPos and endPos are set, so its startup sees
            // both.
            panel.SetActive(false);
            NetConnect connect = panel.AddComponent<NetConnect>();
            connect.startPos = new GameObject("StartPos").transform;
            connect.endPos = new GameObject("EndPos").transform;
            panel.SetActive(true);

            Assert.Equal(parent, panel.transform.parent.gameObject.name);
            // It goes under EndPos and stays active only when offline and unpaid; otherwise it
            // goes under StartPos and is deactivated.
            Assert.Equal(parent == "EndPos", panel.activeSelf);
        }
    }
}
