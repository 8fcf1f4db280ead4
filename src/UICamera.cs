/*
 * Fits the UI to a 640x1136 design. In landscape it rotates every panel in UIGameManager by 90
 * degrees and fits 1136x640 instead. It then hands this object's AudioSource to UIGameManager and
 * opens the StartImage panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UICamera : MonoBehaviour
{
    public GameObject canvas;

    private float screenHeight;
    private float screenWidth;

    void Start()
    {
        canvas = GameObject.Find("Canvas");
        screenHeight = Screen.height;
        screenWidth = Screen.width;
        if (screenWidth > screenHeight)
        {
            ChangeDirection();
            ChangeScaleFactor(1136, 640);
        }
        else
        {
            ChangeScaleFactor(640, 1136);
        }
        UIGameManager._instance.audioSource = GetComponent<AudioSource>();
        UIGameManager._instance.OpenPanel(PanelName.StartImage);

    }

    void Update()
    {
    }

    private void ChangeDirection() {
        foreach (KeyValuePair<PanelName, BasePanel> panel in UIGameManager._instance.panelList)
            panel.Value.transform.Rotate(new Vector3(0, 0, 90f));
    }

    private void ChangeScaleFactor(int width, int height)
    {
        // Fits the design inside the screen by scaling to its height, then to its width if that
        // would overflow. For example, on a 1080x1920 screen, 1920/1136 ≈ 1.69 and 1.69×640 ≈ 1082
        // > 1080, so the scale becomes 1080/640 = 1.6875.
        float scale = screenHeight / height;
        if (screenWidth < (scale * width))
        {
            scale = screenWidth / width;
        }
        canvas.GetComponent<CanvasScaler>().scaleFactor = scale;
    }

}
