// A stand-in for the Unity engine, not Unity: the Android bridge, standing in for the device with its
// GDT and CSJ ad plug-ins. No ad is shown: every call is printed with its arguments.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string javaName;
        string rewardReceiver;

        public AndroidJavaObject(string className)
        {
            javaName = className;
        }

        /// <summary>
        /// Once the reward video is set up with a receiver's name (GDT InitRward, CSJ Init_VRewardVideo),
        /// its show call (GDT ShowReward, CSJ VRewardVideo) reports the reward by sending TestBackCall
        /// to the GameObject of that name, as the plug-ins do.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            Debug.Log("[Android] " + javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "makeToast")
            {
                Debug.Log("[Toast] " + args[0]);
            }
            else if (methodName == "InitRward" || methodName == "Init_VRewardVideo")
            {
                rewardReceiver = (string)args[0];
            }
            else if ((methodName == "ShowReward" || methodName == "VRewardVideo") && rewardReceiver != null)
            {
                GameObject.Find(rewardReceiver)?.SendMessage("TestBackCall");
            }
        }

        /// <summary>com.unity3d.player.UnityPlayer's currentActivity is the GDT side.</summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            Debug.Log("[Android] " + javaName + "." + fieldName);
            return (T)new AndroidJavaObject(javaName + "." + fieldName);
        }

        /// <summary>com.norralor.csjad.MainActivity's GetInstance is the CSJ side.</summary>
        public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject
        {
            string call = javaName + "." + methodName + "(" + string.Join(", ", args) + ")";
            Debug.Log("[Android] " + call);
            return (T)new AndroidJavaObject(call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
