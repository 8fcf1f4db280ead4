/*
 * Panel that finds its close button under bg/CloseBtn, wires it to hide the panel, and starts
 * itself hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ad2Panel : MonoBehaviour
{
    private Button closeBtn;
    void Start()
    {
        closeBtn = transform.Find("bg/CloseBtn").GetComponent<Button>();

        closeBtn.onClick.AddListener(OnCloseBtn);

        gameObject.SetActive(false);
    }

    private void OnCloseBtn() {
        gameObject.SetActive(false);
    }
}
