/*
 * Lazily created singleton that maps text keys to translated strings. Init picks a language, loads
 * the Resources text asset of that name, and stores each key=value line. The language is the saved
 * PlayerPrefs "Language" string when it is non-empty, and otherwise comes from the system
 * language. Read parses a file of the same name under StreamingAssets and adds only missing keys,
 * so it needs Init to have set language first. GetValue returns null for unknown keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class LocalizationManager
{
    private Dictionary<string, string> dic = new Dictionary<string, string>();

    private static LocalizationManager _instance;

    public const string chinese = "Chinese";
    public const string english = "English";
    const string japanese = "Japanese";
    const string russian = "Russian";
    public string language;
    public static LocalizationManager GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalizationManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Both Chinese variants map to "Chinese", and any language other than Japanese or Russian
    /// falls back to "English".
    /// </summary>
    public static string GetLanguage()
    {
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified ||
            Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            return chinese;
        }
        else
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return japanese;
        }
        else
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            return russian;
        }
        else
        {
            return english;
        }
    }

    public void Init()
    {
        dic.Clear();

        // For example, with no saved setting and a Japanese system, language becomes "Japanese",
        // so the asset named Japanese in Resources is loaded.
        language = string.IsNullOrEmpty(PlayerPrefs.GetString("Language")) ? GetLanguage() : PlayerPrefs.GetString("Language");

        var textAsset = Resources.Load<TextAsset>(language);
        string[] content = textAsset.text.Split('\n');
        for (int i = 0; i < content.Length; i++)
        {
            if (content[i] != null)
            {
                // Only the first two parts of a split are kept, so "a=b=c" stores a with value b.
                // Lines split on '\n' alone, so any '\r' stays at the end of the value. The first
                // occurrence of a key wins.
                string[] split = content[i].Split('=');

                if (split.Length > 1 && !dic.ContainsKey(split[0]))
                    dic.Add(split[0], split[1]);
            }
        }
    }

    public string GetValue(string key)
    {
        if (!dic.ContainsKey(key))
        {
            return null;
        }
        string result = null;
        dic.TryGetValue(key, out result);
        return result;
    }

    public IEnumerator Read()
    {
        string path = Application.streamingAssetsPath + "/" + language;

        UnityWebRequest request = UnityWebRequest.Get(path);
        yield return request.SendWebRequest();

        string[] content = request.downloadHandler.text.Split('\n');
        request.Dispose();

        for (int i = 0; i < content.Length; i++)
        {
            if (content[i] != null)
            {
                string[] split = content[i].Split('=');
                if (split.Length > 1 && split[0] != null && !dic.ContainsKey(split[0]))
                {
                    dic.Add(split[0], split[1]);
                }
            }
        }
    }
}
