/*
 * Checks that LocalizationManager takes its language from the "Language" preference or else the
 * system UI culture, that Read merges a text file from streaming assets, and that LocalizationText
 * swaps a Text's key for its value. The manager is a shared instance, so the culture and the
 * written file are put back in the finally block.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalizationTests
{
    [Fact]
    public void TextsComeInTheSavedOrTheSystemLanguageAndReadMergesTheStreamingCopy()
    {
        Scene.Reset();
        CultureInfo system = CultureInfo.CurrentUICulture;
        LocalizationManager localization = LocalizationManager.GetInstance;
        string streaming = Path.Combine(Application.streamingAssetsPath, "Chinese");
        try
        {
            // Both Chinese cultures give the same text, and fr-FR gets the English one.
            foreach ((string culture, string close) in new[] { ("zh-CN", "关闭"), ("zh-TW", "关闭"), ("ja-JP", "閉じる"), ("ru-RU", "Закрыть"), ("fr-FR", "Close") })
            {
                CultureInfo.CurrentUICulture = new CultureInfo(culture);
                localization.Init();
                Assert.Equal(close, localization.GetValue("CloseBtn"));
            }
            // The saved preference wins over the system culture, which is still fr-FR at this
            // point.
            PlayerPrefs.SetString("Language", "Chinese");
            localization.Init();
            Assert.Equal("Chinese", localization.language);
            Assert.Null(localization.GetValue("Missing"));

            Directory.CreateDirectory(Application.streamingAssetsPath);
            File.WriteAllText(streaming, "CloseBtn=other\nExtra=more\n");
            // Read is a coroutine, so it needs a MonoBehaviour to run it and frames until its
            // result shows.
            new GameObject("Reader").AddComponent<MonoBehaviour>().StartCoroutine(localization.Read());
            Scene.RunUntil(() => localization.GetValue("Extra") != null);
            Assert.Equal("more", localization.GetValue("Extra"));
            // Extra is added but CloseBtn keeps its earlier value, so the file adds keys without
            // overwriting existing ones.
            Assert.Equal("关闭", localization.GetValue("CloseBtn"));

            GameObject label = new GameObject("Text");
            label.AddComponent<Text>().text = "ReviewBtn";
            label.AddComponent<LocalizationText>();
            // On its first frame LocalizationText replaces the key in the Text with the value for
            // the current language.
            Host.Frame(0);
            Assert.Equal("去评价", label.GetComponent<Text>().text);
        }
        finally
        {
            CultureInfo.CurrentUICulture = system;
            File.Delete(streaming);
        }
    }
}
