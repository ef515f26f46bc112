// Stand-in for the Google billing plug-in: answers on a later frame, as a device does, and answers unpaid.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
}

public class GoogleSkuInfo
{
}

public static class GoogleIAB
{
    // Products a test's own call has marked paid; nothing else marks them.
    internal static readonly HashSet<string> paid = new HashSet<string>();
    static bool logging;

    public static void enableLogging(bool shouldEnable)
    {
        logging = shouldEnable;
    }

    public static void init(string publicKey)
    {
        log("init");
        GoogleIABManager.billingSupported();
    }

    public static void purchaseProduct(string sku)
    {
        log("purchaseProduct " + sku);
        if (paid.Contains(sku))
            GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = sku });
        else
            GoogleIABManager.purchaseFailed("Purchase of " + sku + " was not paid (response: 6:Error)", 6);
    }

    public static void queryInventory(string[] skus)
    {
        log("queryInventory");
        var purchases = skus.Where(paid.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList();
        GoogleIABManager.queryInventorySucceeded(purchases, new List<GoogleSkuInfo>());
    }

    static void log(string call)
    {
        if (logging)
            Debug.Log("GoogleIAB: " + call);
    }
}
