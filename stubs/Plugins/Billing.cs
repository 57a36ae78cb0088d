// Billing stand-in (not Prime31's code) for the Google In-App Billing plug-in. No store is reached
// and nothing is ever paid: an inventory query finds no purchases and no products, and a purchase
// never succeeds. Only a test's own call to GoogleIABManager.purchaseSucceeded or
// queryInventorySucceeded raises a success event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase {
    public string productId;
    public override string ToString() => "purchase of " + productId;
}

public class GoogleSkuInfo {
    public string productId;
    public string price;
    public override string ToString() => productId + " at " + price;
}

public static class GoogleIAB {
    public static void init(string publicKey) => Debug.Log("GoogleIAB: billing started");

    public static void queryInventory(string[] skus) {
        Debug.Log("GoogleIAB: no store on this machine, so no purchases of " + string.Join(", ", skus));
        GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
    }

    public static void purchaseProduct(string sku) => Debug.Log("GoogleIAB: purchase of " + sku + " not made: no store on this machine");
}

public static class GoogleIABManager {
    public static event Action billingSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;

    /// What the store's answers would call.
    public static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) => queryInventorySucceededEvent?.Invoke(purchases, skus);
    public static void purchaseSucceeded(GooglePurchase purchase) => purchaseSucceededEvent?.Invoke(purchase);
}

namespace Prime31 {
    public static class Utils {
        public static void logObject(object obj) => Debug.Log(obj is IEnumerable list && obj is not string ? "[" + string.Join(", ", list.Cast<object>()) + "]" : obj);
    }
}
