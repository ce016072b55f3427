/*
 * Routes an interstitial request to AdMob through AdMobeController or to Unity Ads through
 * Advertisement.Show, where a true bool means AdMob.
 */
using UnityEngine.Advertisements;

public static class AdController
{
    public enum ADProvider
    {
        AdMob,
        UnityAD
    }

    public static void ShowInterstitial(bool adMob)
    {
        ShowInterstitial(adMob ? ADProvider.AdMob : ADProvider.UnityAD);
    }

    public static void ShowInterstitial(ADProvider provider)
    {
        if (provider == ADProvider.AdMob)
            AdMobeController.ShowInterstitial();
        else
            Advertisement.Show();
    }
}
