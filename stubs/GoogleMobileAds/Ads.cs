// Stand-in for the Google Mobile Ads SDK (not rebuilt): no network; a load ends on the next frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api;

public class AdRequest { public class Builder { public AdRequest Build() => new(); } }

public class AdSize { public static AdSize SmartBanner = new(); }

public class AdFailedToLoadEventArgs : EventArgs { public string Message; }

public class Ad
{
    protected string adUnitId;

    protected Ad(string adUnitId) => this.adUnitId = adUnitId;

    public event EventHandler<EventArgs> AdLoaded;
    public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

    /// <summary>
    /// Unlike the SDK, which requests the ad over the network, this settles on the next
    /// Engine.Frame: an empty adUnitId raises AdFailedToLoad and any other id raises AdLoaded.
    /// </summary>
    public void LoadAd(AdRequest request) => Engine.nextFrame.Add(() =>
    {
        if (string.IsNullOrEmpty(adUnitId))
            AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
        else
            AdLoaded?.Invoke(this, EventArgs.Empty);
    });
}

public class BannerView : Ad
{
    public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) =>
        AdLoaded += (sender, args) => Debug.Log("AdMob banner " + adUnitId + " shows at the " + position);
}

public class InterstitialAd : Ad
{
    bool loaded;

    public InterstitialAd(string adUnitId) : base(adUnitId) => AdLoaded += (sender, args) => loaded = true;

    public bool IsLoaded() => loaded;

    public void Show()
    {
        if (loaded)
            Debug.Log("AdMob interstitial " + adUnitId + " shows");
        loaded = false;
    }
}
