// A stand-in for Unity IAP, not Unity: the types IAPManager's handlers take. There is no store, so
// nothing here buys; only a test's own call reports a purchase.
namespace UnityEngine.Purchasing
{
    public class Product
    {
    }

    public enum PurchaseFailureReason
    {
        UserCancelled
    }
}
