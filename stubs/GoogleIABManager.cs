// Stand-in for the Google billing plug-in's events: raises the device's answers on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIABManager
{
#pragma warning disable 67 // answers this stand-in never gives
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
    public static event Action<string, int> purchaseFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;
#pragma warning restore 67

    internal static void billingSupported()
    {
        EngineLoop.Later(() => billingSupportedEvent?.Invoke());
    }

    internal static void purchaseSucceeded(GooglePurchase purchase)
    {
        EngineLoop.Later(() => purchaseSucceededEvent?.Invoke(purchase));
    }

    internal static void purchaseFailed(string error, int response)
    {
        EngineLoop.Later(() => purchaseFailedEvent?.Invoke(error, response));
    }

    internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        EngineLoop.Later(() => queryInventorySucceededEvent?.Invoke(purchases, skus));
    }
}
