/*
 * Unity IAP result handlers that manage a wait panel: ShowWaitPanel shows it with a 5-second
 * auto-hide, and every purchase result hides it at once. OnPurchaseRemove also saves the paid flag
 * and calls UIGameManager's OpenHit and OpenAnswer.
 */
using UnityEngine;
using UnityEngine.Purchasing;


public class IAPManager : MonoBehaviour
{
    public GameObject waitPanel;

    public int isBuy;

    public void ShowWaitPanel()
    {
        // Cancelling first restarts the 5-second timer, so an earlier timer cannot hide the panel
        // too soon.
        CancelInvoke("HideWaitPanel");
        waitPanel.SetActive(true);
        Invoke("HideWaitPanel", 5);
    }

    void HideWaitPanel()
    {
        waitPanel.SetActive(false);
    }

    public void OnPurchaseComplete1(Product product)
    {
        HideWaitPanel();
    }

    public void OnPurchaseComplete2(Product product)
    {
        HideWaitPanel();
    }

    public void OnPurchaseComplete3(Product product)
    {
        HideWaitPanel();
    }

    public void OnPurchaseRemove(Product product)
    {
        PlayerPrefs.SetInt(PersonData.isBuy, 1);
        UIGameManager._instance.isBuy = 1;
        UIGameManager._instance.openHit = true;
        UIGameManager._instance.OpenHit();
        UIGameManager._instance.OpenAnswer();
        HideWaitPanel();
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        HideWaitPanel();
    }
}
