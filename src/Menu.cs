using UnityEngine;
using System.Collections;

/// <summary>
/// The banner and interstitial calls need the AdMobPlugin on the same object.
/// </summary>
[RequireComponent(typeof(AdMobPlugin))]
public class Menu : MonoBehaviour 
{
    // ad unit IDs, override with your ad units
    const string AD_UNIT_ID = "YOUR_BANNER_AD_UNIT_ID";
    const string INTERSTITIAL_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    AdMobPlugin admob;
    static Menu instance;
    public void Awake() {
        // Only the first menu is kept; one made by a later load of the menu scene goes.
        if (instance) { Destroy(gameObject); return; }
        instance = this;

        // Kept across scene loads so the banner and the event subscription persist.
        DontDestroyOnLoad(this);
    }
    IEnumerator AdsCd()
    {
        // The interstitial is requested 10 seconds after start and shown as soon as it loads.
        yield return new WaitForSeconds(10);
        admob.RequestInterstitial();
    }
    public void Start () 
    {
        admob = GetComponent<AdMobPlugin>();
        admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SmartBanner, false, INTERSTITIAL_ID, false);
        admob.RequestAd();
        admob.ShowBanner();
        StartCoroutine(AdsCd());
    }

    void OnEnable() 
    {
        // Unsubscribing in OnDisable keeps the static event from calling a disabled menu.
        AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
    }
    void OnDisable() 
    {
        AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
    }

    void HandleInterstitialLoaded ()
    {
            admob.ShowInterstitial();
    }
}
