// Ad stand-in (not Google's code) for the AdMob interstitial wrapper: no ad service is reached; it
// prints each request and each showing.
using UnityEngine;

public class AdMobInvoke : MonoBehaviour {
    public static AdMobInvoke instance;
    void Awake() { instance = this; }
    public void GetFullInterstitialAd() => Debug.Log("AdMob: interstitial requested");
    public void ShowFullInterstitialAd() => Debug.Log("AdMob: interstitial shown");
}
