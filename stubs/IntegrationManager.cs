// Stand-in for the ad network and the app store: there is no ad network or store here. A rewarded
// video counts as watched; a purchase answers unpaid unless a test sets PurchasesPaid.
using System;
using UnityEngine;

public class IntegrationManager
{
    public static IntegrationManager Instance { get; } = new IntegrationManager();

    public bool IsRewardedVideoReady = true;
    public bool PurchasesPaid;

    public void ShowRewardedVideo(Action onWatched)
    {
        Debug.Log("Rewarded video watched");
        onWatched();
    }

    public void PurchaseProduct(string sku, Action onPurchased)
    {
        Debug.Log("Purchase " + sku + (PurchasesPaid ? ": paid" : ": unpaid"));
        if (PurchasesPaid)
        {
            onPurchased();
        }
    }

    public void RemoveAds()
    {
        PurchaseProduct("remove_ads", () => Debug.Log("Ads removed"));
    }
}
