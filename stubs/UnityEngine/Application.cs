// A stand-in for the Unity engine, not Unity: the device, the console, saved preferences and JSON.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The program's folder.</summary>
        public static string dataPath
        {
            get { return Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory); }
        }

        public static string streamingAssetsPath
        {
            get { return dataPath + "/StreamingAssets"; }
        }

        public static string identifier
        {
            get { return Assembly.GetEntryAssembly()?.GetName().Name; }
        }

        /// <summary>From the current UI culture, which LANG sets.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string culture = CultureInfo.CurrentUICulture.Name;
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "zh":
                        return culture.Contains("Hant") || culture.EndsWith("TW") || culture.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    case "ja":
                        return SystemLanguage.Japanese;
                    case "ru":
                        return SystemLanguage.Russian;
                    case "en":
                        return SystemLanguage.English;
                    default:
                        return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>Reachable while a network interface other than loopback is up, unless the host says otherwise.</summary>
        public static NetworkReachability internetReachability
        {
            get
            {
                return Host.reachability ?? (NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
            }
        }

        /// <summary>Ends the host's loop after this frame.</summary>
        public static void Quit()
        {
            Host.HasQuit = true;
        }

        /// <summary>There is no browser or store here: the address is printed.</summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public enum SystemLanguage
    {
        ChineseSimplified,
        ChineseTraditional,
        English,
        Japanese,
        Russian,
        Unknown
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Screen
    {
        public static int width
        {
            get { return Host.screenWidth; }
        }

        public static int height
        {
            get { return Host.screenHeight; }
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        /// <summary>True in each frame in which the host holds the key.</summary>
        public static bool GetKey(KeyCode key)
        {
            return Host.held.ContainsKey(key);
        }

        /// <summary>True only in the frame in which the host presses the key.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.pressed.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine(exception.GetType().Name + ": " + exception.Message + Environment.NewLine + exception.StackTrace);
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }
    }

    /// <summary>Hands on to System.Text.Json, with public fields included as Unity's serializer has them.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }
    }
}
