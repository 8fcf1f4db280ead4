/*
 * Bridge to a GDT ad SDK that lives in the current Android activity. Start fetches the UnityPlayer
 * activity, passes it the app and placement IDs through Init, and then staggers each format's init
 * call with Invoke delays from 0.3 to 2 seconds. Each ad method forwards one Java call and does
 * nothing while jo is null. Update also turns the back key into a press-twice-to-quit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GdtAd : MonoBehaviour
{
    string App_ID = "YOUR_GDT_APP_ID";
    string Banner_ID = "YOUR_GDT_BANNER_ID";
    string Inters_ID = "YOUR_GDT_INTERSTITIAL_ID";
    string Video_ID = "YOUR_GDT_VIDEO_ID";
    string Native_ID = "YOUR_GDT_NATIVE_ID";

    AndroidJavaClass jc;
    AndroidJavaObject jo;

    System.Action backCall;

    // Use this for initialization
    void Start()
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Init", App_ID, Banner_ID, Inters_ID, Video_ID, Native_ID);

        // Invoke looks these methods up by name at run time, so renaming one stops its
        // initialization without a compile error.
        Invoke("InitBanner", 0.3f);
        Invoke("InitRward", 1.2f);
        Invoke("InitNativeFK", 1.5f);
        Invoke("InitInters", 2f);
    }
    int escapeTimes = 0;
    void Update()
    {
        // The first press shows a toast and starts Wait, which resets the count after 1.5 seconds,
        // and a second press within that time quits. For example, presses at 0s and 1s quit the
        // app. With presses at 0s and 2s instead, the count was reset at 1.5s, so the second press
        // only shows the toast again.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (jo != null)
            {
                // Without the Java object the toast is skipped, but counting and quitting still
                // work.
                if (escapeTimes == 0)
                {
                    jo.Call("makeToast", "再次按下返回退出!");
                }
            }
            escapeTimes++;
            StartCoroutine("Wait");
            if (escapeTimes > 1)
            {
                StopCoroutine("Wait");
                Application.Quit();
            }
        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.5f);
        escapeTimes = 0;
    }



    #region AD


    //Banner
    public void InitBanner()
    {
        if (jo != null)
        {
            jo.Call("InitBanner");
            Debug.Log("ad InitBanner");
        }
    }

    public void ShowBanner()
    {
        if (jo != null)
        {
            jo.Call("ShowBanner");
            Debug.Log("ad ShowBanner");
        }
    }

    public void HidBanner()
    {
        if (jo != null)
        {
            jo.Call("HidBanner");
            Debug.Log("ad HidBanner");
        }
    }

    //插屏
    public void InitInters()
    {
        if (jo != null)
        {
            jo.Call("InitInters");
            Debug.Log("ad InitInters");
        }
    }

    public void ShowInters()
    {
        if (jo != null)
        {
            jo.Call("ShowInters");
            Debug.Log("ad ShowInters");
        }
    }

    //信息流
    public void InitNativeFK()
    {
        if (jo != null)
        {
            jo.Call("InitNativeFK", 0,0,0,0,0,0);
            Debug.Log("ad InitNative");
        }
    }

    public void ShowNativeFK()
    {
        if (jo != null)
        {
            jo.Call("ShowNativeFK");
            Debug.Log("ad ShowNative");
        }
    }

    public void HidNativeFK()
    {
        if (jo != null)
        {
            jo.Call("HidNativeFK");
            Debug.Log("ad HidNative");
        }
    }

    //原生
    public void InitNative()
    {
        if (jo != null)
        {
            jo.Call("InitNative");
            Debug.Log("ad InitNative");
        }
    }

    public void ShowNative()
    {
        if (jo != null)
        {
            jo.Call("ShowNative");
            Debug.Log("ad ShowNative");
        }
    }

    public void HidNative()
    {
        if (jo != null)
        {
            jo.Call("HidNative");
            Debug.Log("ad HidNative");
        }
    }

    //激励视频
    public void InitRward()
    {
        if (jo != null)
        {
            jo.Call("InitRward", this.gameObject.name);
            Debug.Log("ad InitRward");
        }
    }

    public void ShowReward(System.Action back)
    {
        if (jo != null)
        {
                // Only the latest callback is kept, so another ShowReward before the reward
                // arrives replaces it. Nothing is stored while jo is null.
                backCall = back;
                jo.Call("ShowReward");
                Debug.Log("ad ShowReward");
        }
    }

    public void TestBackCall()
    {
        // The callback stays stored after it runs, so a repeated call runs it again; only the next
        // ShowReward replaces it.
        backCall();
        Debug.Log("激励视频回调");
    }

    #endregion

}   
