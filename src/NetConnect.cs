/*
 * Once, on Awake, either moves under endPos and shows itself when offline with isBuy 0, or moves
 * under startPos and hides itself.
 */
using UnityEngine;

public class NetConnect : MonoBehaviour
{
    //no internet transform
    public Transform startPos;
    public Transform endPos;

    void Awake()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable && UIGameManager._instance.isBuy == 0)
        {
            //not internet
            ShowNotNet();
        }
        else
        { 
            //Recommend
            ShowRecommend();
        }
    }

    public void ShowRecommend() {
        // Passing false keeps the local position, rotation and scale, so the object takes its
        // placement from the new parent.
        transform.SetParent(startPos, false);
        gameObject.SetActive(false);

    }

    public void ShowNotNet() {
        transform.SetParent(endPos, false);
        gameObject.SetActive(true);
    }
}
