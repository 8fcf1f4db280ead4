/*
 * Persistent singleton that routes banner, native, interstitial and reward-video requests to one
 * of two ad back-ends, the gdt or the ttad component. On Start it downloads a JSON config and
 * copies its Banner, CP, INFO and VIDEO strings into the matching fields. The show and hide
 * methods compare the relevant field with "GDT" or "CSJ", call the matching component, and do
 * nothing for any other value. Interstitials are also throttled by the AdOnFial counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class AdmobInterface : MonoBehaviour
{
    WWW www;
    string JsonString;

    #region 融合平台
    //广点通
    public GdtAd gdt;
    //头条
    public TtadManager ttad;
    #endregion

    public static AdmobInterface instance;

    public string bannerID;
    public string fullID;
    public string videoID;



    public enum BannerPosition
    {
        ABSOLUTE,
        TOP_LEFT,
        TOP_CENTER,
        TOP_RIGHT,
        MIDDLE_LEFT,
        MIDDLE_CENTER,
        MIDDLE_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_CENTER,
        BOTTOM_RIGHT
    }
    public BannerPosition bannerPosition;
    public bool IsBannerAvailable = false;

    #region 游戏需求
    [HideInInspector]
    public Action OnCompletedRewardVideo;
    [HideInInspector]
    public Action OnFailedRewardVideo;
    [HideInInspector]
    public Action OnCompletedFullScreen;
    #endregion

    /// <summary>
    /// Which back-end serves each ad kind, "GDT" or "CSJ". These defaults apply until Start's
    /// config download replaces them, so early calls go to the CSJ side.
    /// </summary>
    public string Banner = "CSJ";
    public string CP     = "CSJ";
    public string INFO   = "CSJ";
    public string VIDEO  = "CSJ";
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the yield suspends until the request
    /// finishes before the text is read and parsed with LitJson.
    /// </summary>
    IEnumerator Start() {
        www = new WWW("http://ad.config.example/zt.json");
        yield return www;
        JsonString = www.text;
        www.Dispose();

        LitJson.JsonData result = JsonMapper.ToObject(JsonString);

        // A key is read only if it is present and non-null; the cast to string expects a JSON
        // string value there.
        string resultBanner = result.ContainsKey("Banner") && result["Banner"] != null ? (string)result["Banner"] : null;
        string resultCP     = result.ContainsKey("CP") && result["CP"] != null ? (string)result["CP"] : null;
        string resultINFO   = result.ContainsKey("INFO") && result["INFO"] != null ? (string)result["INFO"] : null;
        string resultVIDEO  = result.ContainsKey("VIDEO") && result["VIDEO"] != null ? (string)result["VIDEO"] : null;

        // A missing, null or empty field keeps the current value rather than switching that ad kind off.
        if (resultBanner != null && !resultBanner.Equals("")) {
            Banner = resultBanner;
        }
        if (resultCP != null && !resultCP.Equals(""))
        {
            CP = resultCP;
        }
        if (resultINFO != null && !resultINFO.Equals(""))
        {
            INFO = resultINFO;
        }
        if (resultVIDEO != null && !resultVIDEO.Equals(""))
        {
            VIDEO = resultVIDEO;
        }
        Debug.Log("Banner:" + Banner);
        Debug.Log("CP:" + CP);
        Debug.Log("INFO:" + INFO);
        Debug.Log("VIDEO:" + VIDEO);
    }


    #region 头条和广点通开关
    [Header("Action")]
    public bool IsRewardVideoAvailable = true;
    public bool IsVideoAdsAvailable = true;
    public bool IsFullScreenAvailable = true;
    #endregion

    /// <summary>
    /// Keeps the first instance alive across scene loads and destroys any later duplicate, so
    /// instance keeps pointing at the first one.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(transform.gameObject);
            return;
        }
    }

    /// <summary>
    /// Replaces both reward-video callbacks rather than adding to them. ShowRewardVideo takes its
    /// callback as an argument instead and does not read these fields.
    /// </summary>
    public void RegisterEvent(Action OnCompleted, Action OnFailed)
    {
        OnCompletedRewardVideo = null;
        OnFailedRewardVideo = null;
        OnCompletedRewardVideo = OnCompleted;
        OnFailedRewardVideo = OnFailed;
    }

    public void RegisterEventFullScreen(Action OnCompleted, Action OnFailed)
    {
        OnCompletedFullScreen = OnCompleted;
    }


    /// <summary>
    /// 展示Banner
    /// </summary>
    public void ShowBanner()
    {
        if (Banner.Equals("GDT"))
        {
            gdt.ShowBanner();
        }
        else if (Banner.Equals("CSJ"))
        {
            ttad.BannerBtnClick();
        }
    }

    /// <summary>
    /// 隐藏Banner
    /// </summary>
    public void HideBanner()
    {
        if (Banner.Equals("GDT"))
        {
            gdt.HidBanner();
        }
        else if (Banner.Equals("CSJ"))
        {
            ttad.BannerHidden();

        }
    }

    /// <summary>
    /// 展示原生
    /// </summary>
    public void ShowRect()
    {

        // Native and feed ads follow INFO. The GDT side shows its NativeFK view, and the CSJ side
        // shows its 600x500 express view.
        if (INFO.Equals("GDT"))
        {
            gdt.ShowNativeFK();
        }
        else if(INFO.Equals("CSJ"))
        {
            ttad.Show_Banner600_500FK();
        }
    }

    /// <summary>
    /// 隐藏原生
    /// </summary>
    public void HiddenShowRect()
    {
        if (INFO.Equals("GDT"))
        {
            gdt.HidNativeFK();
        }
        else if (INFO.Equals("CSJ"))
        {
            ttad.Hid_Banner600_500FK();
        }
    }

    /// <summary>
    /// 展示插屏
    /// </summary>
    public void ShowInterstitialIE()
    {
        // Shows an interstitial only on every sixth call. Starting from 0, calls one to five raise
        // AdOnFial to 5. The sixth call sees 5, shows the ad and resets the counter to 0. Because
        // the field is public, setting it to 5 makes the next call show at once.
        if (AdOnFial >= 5)
        {
            if (CP.Equals("GDT"))
            {
                gdt.ShowInters();
            }
            else if (CP.Equals("CSJ"))
            {
                ttad.InteractionBtnClick();
            }
            AdOnFial = 0;
        }
        else
        {
            AdOnFial += 1;
        }
    }

    /// <summary>
    /// 移除Banner
    /// </summary>
    public void RemoveBanner()
    {
    }


    public void onInterstitialEvent(string eventName, string msg)
    {
        print("onInterstitialEvent");
    }


    public GameObject LoadingMask
    {
        get {
                return loadingMask;
        }
    }
    /// <summary>
    /// Hands the callback to the chosen back-end, which keeps it until that component's
    /// TestBackCall runs it.
    /// </summary>
    public void ShowRewardVideo(Action mback)
    {
        if (VIDEO.Equals("GDT"))
        {
            gdt.ShowReward(mback);
        }
        else if (VIDEO.Equals("CSJ"))
        { 
            ttad.ShowRewardADClick(mback);
        }
    }

    Coroutine maskCoroutine;
    GameObject loadingMask;
    IEnumerator ShowMask()
    {
        yield return new WaitForSeconds(4);
    }


    



    void onRewardedVideoEvent(string eventName, string msg)
    {
    }
    public int AdOnVideo = 0;
    /// <summary>
    /// Interstitial skip counter for ShowInterstitialIE; it stays between 0 and 5.
    /// </summary>
    public int AdOnFial = 0;
    bool isFinished = false;
    bool IsRemoveAds;
}
