// Plain stand-in for the AdMob ads plugin (not rebuilt, no network): each call prints what it does.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
    public enum AdSize { SmartBanner }

    public static event Action InterstitialLoaded;
    string bannerId, interstitialId;

    public void CreateBanner(string adUnitId, AdSize size, bool isTopPosition, string interstitialId, bool isTestDevice)
    {
        bannerId = adUnitId;
        this.interstitialId = interstitialId;
        Debug.Log($"AdMob: {size} banner {adUnitId} created");
    }

    public void RequestAd() => Debug.Log($"AdMob: banner {bannerId} requested");

    public void ShowBanner() => Debug.Log($"AdMob: banner {bannerId} shown");

    public void RequestInterstitial()
    {
        Debug.Log($"AdMob: interstitial {interstitialId} requested");
        // Raises the loaded event at once, where the real plugin waits for an ad to load.
        InterstitialLoaded?.Invoke();
    }

    public void ShowInterstitial() => Debug.Log($"AdMob: interstitial {interstitialId} shown");
}
