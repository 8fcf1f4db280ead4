/*
 * Base panel that shows or hides itself by setting its CanvasGroup's alpha and raycast blocking,
 * which keeps the GameObject active.
 */
using UnityEngine;

/// <summary>
/// 面板的基类
/// </summary>
public class BasePanel : MonoBehaviour
{

    private CanvasGroup m_CanvasGroup;

    private bool isShow = false;   //当前面板是否在显示
    public bool IsShow
    {
        get { return isShow; }
    }

    protected virtual void Start()
    {
        // Calling Show or Hide before Start would hit a null group, so overrides of Start must
        // call base.Start.
        m_CanvasGroup = gameObject.AddComponent<CanvasGroup>();
    }


    public virtual void Show()
    {
        isShow = true;
        m_CanvasGroup.alpha = 1;
        m_CanvasGroup.blocksRaycasts = true;
    }

    public virtual void Hide()
    {
        isShow = false;
        m_CanvasGroup.alpha = 0;
        m_CanvasGroup.blocksRaycasts = false;
    }

}
