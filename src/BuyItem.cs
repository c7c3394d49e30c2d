/*
 * Forwards purchase and restore requests, with the item ID unchanged, to the Purchaser on the
 * scene object named IAPController, looked up once in Awake.
 */
using UnityEngine;

public class BuyItem : MonoBehaviour {

    private Purchaser purchaser;

    void Awake()
    {
        GameObject IAPController = GameObject.Find("IAPController");
        purchaser = IAPController.GetComponent<Purchaser>();
    }

    public void BuyMyConsumableItem(string itemID)
    {
        purchaser.BuyConsumable(itemID);
    }

    public void BuyMyNonConsumableItem(string itemID)
    {
        purchaser.BuyNonConsumable(itemID);
    }

    public void RestoreMyPurchases()
    {
        purchaser.RestorePurchases();
    }

}
