using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the Canvas: keeps the panels under it, shows one at a time, and holds the purchase and
/// review flags that the other scripts read.
/// </summary>
public class UIGameManager : MonoBehaviour
{
    public static UIGameManager _instance;

    public Dictionary<PanelName, BasePanel> panelList = new Dictionary<PanelName, BasePanel>();

    public AudioSource audioSource;

    public int isBuy;
    public int isShow;
    public bool openHit;

    void Awake()
    {
        _instance = this;
        isBuy = PlayerPrefs.GetInt(PersonData.isBuy);
        // ReviewPanel saves the flag under the plain key "isShow".
        isShow = PlayerPrefs.GetInt("isShow");
        openHit = isBuy == 1;

        foreach (BasePanel panel in GetComponentsInChildren<BasePanel>())
        {
            panelList.Add(System.Enum.Parse<PanelName>(panel.gameObject.name), panel);
        }

        // LocalizationText's Start reads the loaded strings.
        LocalizationManager.GetInstance.Init();
    }

    /// <summary>
    /// Shows that panel and hides the others.
    /// </summary>
    public void OpenPanel(PanelName name)
    {
        foreach (KeyValuePair<PanelName, BasePanel> panel in panelList)
        {
            if (panel.Key == name)
            {
                panel.Value.Show();
            }
            else
            {
                panel.Value.Hide();
            }
        }
    }

    public void OpenHit()
    {
        if (openHit)
        {
            OpenPanel(PanelName.Hint);
        }
    }

    public void OpenAnswer()
    {
        OpenPanel(PanelName.Answer);
    }

    /// <summary>
    /// Opens the store page so that the player can leave a review.
    /// </summary>
    public void Comment()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
