/*
 * Review prompt that wires two buttons found under bg and starts hidden; either button closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviewPanel : MonoBehaviour
{
    private Button noThanksBtn;
    private Button reviewBtn;

    private int num;

    void Start()
    {
        noThanksBtn = transform.Find("bg/NoThanksBtn").GetComponent<Button>();
        reviewBtn = transform.Find("bg/ReviewBtn").GetComponent<Button>();

        noThanksBtn.onClick.AddListener(OnNoThanksBtn);
        reviewBtn.onClick.AddListener(OnReviewBtn);

        gameObject.SetActive(false);

    }

    private void OnNoThanksBtn()
    {
        gameObject.SetActive(false);
    }

    private void OnReviewBtn()
    {
        // Only the first review click calls Comment. It then sets isShow to 1 and saves it under
        // the PlayerPrefs key "isShow", so later clicks just close the panel.
        if (UIGameManager._instance.isShow == 0)
        {
            UIGameManager._instance.Comment();
            UIGameManager._instance.isShow = 1;
            PlayerPrefs.SetInt("isShow", UIGameManager._instance.isShow);
        }

        gameObject.SetActive(false);

    }

}
