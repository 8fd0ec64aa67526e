using UnityEngine;

public class GameManager : SingeltonBase<GameManager>
{
    /// <summary>
    /// Asks the app store to buy the product and reports its answer. An unpaid answer grants nothing.
    /// </summary>
    public void PurchasePackage(string productId)
    {
        if (AppStore.Purchase(productId))
        {
            Debug.Log("Purchased " + productId);
        }
        else
        {
            Debug.Log("Purchase of " + productId + " not paid; nothing unlocked");
        }
    }
}
