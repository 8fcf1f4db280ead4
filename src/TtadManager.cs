/*
 * Bridge to a CSJ ad SDK exposed by a Java MainActivity class. Start gets its instance through the
 * static GetInstance, passing this GameObject's name, and sends all IDs through Init. It then
 * staggers loading of the 600x90 banner, the 600x500 feed view, the interaction ad and the reward
 * video with Invoke delays from 0.2 to 1 second. Each method forwards one Java call and does
 * nothing while jo is null. ShowRewardADClick stores the caller's action, and TestBackCall runs it
 * at most once.
 */
using UnityEngine;

public class TtadManager : MonoBehaviour
{
    string appid = "YOUR_CSJ_APP_ID";
    string splash = "0";
    string bannerId_600_500 = "YOUR_CSJ_BANNER_600_500_ID";
    string bannerId_600_90 = "YOUR_CSJ_BANNER_600_90_ID";
    string interaction_Id = "YOUR_CSJ_INTERACTION_ID";
    string information_Id = "0";
    string reward_video_Id_H = "0";
    string reward_video_Id_V = "YOUR_CSJ_REWARD_VIDEO_V_ID";
    string fullScreen_video_Id_H = "0";
    string fullScreen_video_Id_V = "0";

    AndroidJavaClass jc;
    AndroidJavaObject jo;

    System.Action backCall;


    // Use this for initialization
    public void Start()
    {
        jo = new AndroidJavaClass("com.norralor.csjad.MainActivity").CallStatic<AndroidJavaObject>("GetInstance",this.gameObject.name);
        jo.Call("Init", appid, splash, bannerId_600_500, bannerId_600_90, interaction_Id, information_Id, reward_video_Id_H, reward_video_Id_V, fullScreen_video_Id_H, fullScreen_video_Id_V);

        // Invoke resolves these names at run time, so renaming LoadBanner or the others stops
        // loading without a compile error.
        Invoke("LoadBanner", 0.2f);//横条
        Invoke("Init_Banner600_500FK", 0.5f);
        Invoke("LoadInteraction", 0.8f);
        Invoke("LoadReward", 1f);
    }

    //信息流

    public void Init_Banner600_500FK()
    {
        if (jo != null)
        {
            jo.Call("Init_Banner600_500", 0, 0, 0, 0,0, 0);
            Debug.Log("ad banner");
        }
    }

    public void Show_Banner600_500FK()
    {
        if (jo != null)
        {
            // Shows the 600x500 view prepared by Init_Banner600_500FK at startup; AdmobInterface
            // uses it for its INFO native slot.
            jo.Call("BannerloadExpressAd_600_500_custom");
            Debug.Log("ad banner");
        }
    }

    public void Hid_Banner600_500FK() {
        if (jo != null)
        {
            jo.Call("CloseBanner600_500_custom");
            Debug.Log("ad banner");
        }
    }

    //横幅

    public void BannerBtnClick()
    {
        if (jo != null)
        {
            jo.Call("BannerloadExpressAd_600_90");
            Debug.Log("ad banner");
        }
    }

    public void LoadBanner()
    {
        if (jo != null)
        {
            jo.Call("Init_Banner600_90", 0, 0,0,350);
            Debug.Log("ad banner");
        }
    }

    public void BannerHidden()
    {
        if (jo != null)
        {
            jo.Call("CloseBanner600_90");
            Debug.Log("ad banner");
        }
    }

    //视频
    /// <summary>
    /// 展示激励视频广告
    /// </summary>
    public void ShowRewardADClick(System.Action back)
    {
        if (jo != null)
        {
            // Only the latest callback is kept, so another call before the reward arrives replaces
            // it.
            backCall = back;
            jo.Call("VRewardVideo");
            Debug.Log("ad video");
        }
    }

    public void LoadReward()
    {
        if (jo != null)
        {
            jo.Call("Init_VRewardVideo",this.gameObject.name);
            Debug.Log("ad video");
        }
    }

    //插屏

    public void LoadInteraction()
    {
        if (jo != null)
        {
            jo.Call("Init_Interaction");
            Debug.Log("ad video");
        }
    }

    public void InteractionBtnClick()
    {
        if (jo != null)
        {
            jo.Call("InteractionloadAd");
            Debug.Log("ad inter");
        }
    }

    //原生

    public void inInformation()
    {
        if (jo != null)
        {
            jo.Call("OkFKInformation");
            Debug.Log("ad inter");
        }
    }

    public void LoadInformation()
    {
        if (jo != null)
        {
            jo.Call("Init_FkInformation");
            Debug.Log("ad inter");
        }
    }

    public void InfoHidden()
    {
        if (jo != null)
        {
            jo.Call("CloseFkInformation");
            Debug.Log("ad inter");
        }
    }

    /// <summary>
    /// 激励视频回调
    /// </summary>
    public void TestBackCall()
    {
        // Clearing the callback after it runs limits the reward to once per show, and extra calls
        // with nothing stored do nothing.
        if (backCall != null)
        {
            backCall();
            backCall = null;
        }
    }
}
