/*
 * Connects the Android billing plugin to IAPStore. It sets up the plugin in Awake, tracks billing
 * support from plugin events, and starts purchases and restores. A successful purchase, and every
 * purchase returned by an inventory query, both store the product ID as 1 in PlayerPrefs and call
 * IAPStore.singleton.PurchaseSuccessful. Restore outcomes and most purchase errors are shown to
 * the user as toasts.
 */
using System.Collections.Generic;
using UnityEngine;

public class IAPAndroid : MonoBehaviour
{
    public static IAPAndroid instance;
    /// <summary>
    /// Remains false until EvBillingSupported runs. IAPStore.BuyItem does nothing while this is
    /// false.
    /// </summary>
    private bool billingSupported;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        // A second instance only logs this message. It still replaces instance below, and both
        // objects survive scene loads.
        if (instance != null)
        {
            Debug.Log("Error:  Already an instance of IAPAndroid.  Should only be one", this);
        }

        instance = this;

        // Reset to false here. Only the billingSupportedEvent handler makes it true.
        billingSupported = false;

        // Disable the log output from the helper
        GoogleIAB.enableLogging(false);
        // Initialize with your public key from the developer console
        string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        GoogleIAB.init(base64EncodedPublicKey);
    }

    void OnEnable()
    {
        // Each handler added here is removed in OnDisable, so these static events never call into
        // a disabled or destroyed object.
        GoogleIABManager.purchaseSucceededEvent += EvPurchaseSuccesfull;
        GoogleIABManager.billingSupportedEvent += EvBillingSupported;
        GoogleIABManager.billingNotSupportedEvent += EvBillingNotSupported;
        GoogleIABManager.queryInventorySucceededEvent += EvQueryInventorySucceeded;
        GoogleIABManager.queryInventoryFailedEvent += EvQueryInventoryFailed;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += EvPurchaseCompleteAwaitingVerification;
        GoogleIABManager.purchaseFailedEvent += EvPurchaseFailed;
        GoogleIABManager.consumePurchaseSucceededEvent += EvConsumePurchaseSucceeded;
        GoogleIABManager.consumePurchaseFailedEvent += EvConsumePurchaseFailed;
    }
    void OnDisable()
    {
        // Remove all event handlers
        GoogleIABManager.purchaseSucceededEvent -= EvPurchaseSuccesfull;
        GoogleIABManager.billingSupportedEvent -= EvBillingSupported;
        GoogleIABManager.billingNotSupportedEvent -= EvBillingNotSupported;
        GoogleIABManager.queryInventorySucceededEvent -= EvQueryInventorySucceeded;
        GoogleIABManager.queryInventoryFailedEvent -= EvQueryInventoryFailed;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= EvPurchaseCompleteAwaitingVerification;
        GoogleIABManager.purchaseFailedEvent -= EvPurchaseFailed;
        GoogleIABManager.consumePurchaseSucceededEvent -= EvConsumePurchaseSucceeded;
        GoogleIABManager.consumePurchaseFailedEvent -= EvConsumePurchaseFailed;
    }

    public bool isBillingSupported()
    {
        return billingSupported;
    }

    public void purchase(string sku)
    {
        // No billing check is made here, so callers such as IAPStore.BuyItem check
        // isBillingSupported first. The result arrives later through the purchase events.
        GoogleIAB.purchaseProduct(sku);  
    }

    public void restorePurchases()
    {
        // Only these SKUs are queried, so a product sold through IAPStore but missing from this
        // list is not restored.
        string[] skus = { "pl.lorlarix.pottery.basic2", "pl.lorlarix.pottery.gradient", "pl.lorlarix.pottery.hindu", "pl.lorlarix.pottery.islamic", "pl.lorlarix.pottery.mega1", "pl.lorlarix.pottery.modern", "pl.lorlarix.pottery.themes", "pl.lorlarix.pottery.polish", "pl.lorlarix.pottery.colors", "pl.lorlarix.pottery.mexican" };
        GoogleIAB.queryInventory(skus);
    }

    void EvPurchaseSuccesfull(GooglePurchase purchase)
    {
        // The product ID key is set to 1, then IAPStore unlocks that product's items and mails.
        PlayerPrefs.SetInt(purchase.productId, 1);
        IAPStore.singleton.PurchaseSuccessful(purchase.productId);

    }

    void EvBillingSupported()
    {
        billingSupported = true;
    }

    void EvBillingNotSupported(string error)
    {
        billingSupported = false;
    }

    void EvQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // Every owned purchase is applied again on each restore, running the same path as a new
        // purchase.
        foreach (var purchase in purchases)
        {
            PlayerPrefs.SetInt(purchase.productId, 1);
            IAPStore.singleton.PurchaseSuccessful(purchase.productId);
        }

        // The toast text depends on the count: none, exactly one, or the number restored.
        if (purchases.Count == 0)
        {
            EtceteraAndroid.showToast("You do not own any items.", false);
        }
        else if (purchases.Count == 1)
        {
            EtceteraAndroid.showToast("Successfully restored one transaction.", false);
        }
        else
        {
            EtceteraAndroid.showToast("Successfully restored " + purchases.Count + " transactions.", false);
        }
    }

    void EvQueryInventoryFailed(string error)
    {
        EtceteraAndroid.showToast("Restore failed, error: " + error, false);
    }

    void EvPurchaseCompleteAwaitingVerification(string purchaseData, string signature)
    {

    }

    void EvPurchaseFailed(string error, int response)
    {
        // A toast appears only for non-empty error text when neither the response code nor the
        // message contains -1005. For example, a response of -1005 produces no toast.
        if (error.Length > 0 && !error.Contains("response: -1005") && response != -1005)
            EtceteraAndroid.showToast(error, true);
    }

    void EvConsumePurchaseSucceeded(GooglePurchase purchase)
    {
    }

    void EvConsumePurchaseFailed(string error)
    {
    }

}
