// Stand-in for the ad plug-in: logs the interstitial it would show.
using UnityEngine;

public class Ads
{
    public static Ads ads = new Ads();

    public void showAdMobInterstitialOnly() { Debug.Log("ads: AdMob interstitial"); }
}
