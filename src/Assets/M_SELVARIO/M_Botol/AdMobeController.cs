/*
 * Keeps one ad object alive across scene loads. On start it requests a top smart banner and
 * creates and loads an interstitial. The static ShowInterstitial goes through the instance stored
 * in Awake. If an interstitial is ready, it is shown and the next one is requested at once.
 * Otherwise a load starts and the show waits until the AdLoaded handler runs.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobeController : MonoBehaviour
{
    static AdMobeController inst;
    [SerializeField] string idBaner;
    [SerializeField] string idInterstitial;
    BannerView bannerView;
    InterstitialAd interstitial;

    /// <summary>
    /// Set when a show is asked for before an ad is ready, and consumed by the next load event.
    /// </summary>
    private bool showIntafterLoad;
    private bool isInterstitialLoading;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        inst = this;
    }
    void Start()
    {
        RequestBanner();
        InitInterstitial();
    }
    private void RequestBanner()
    {


        bannerView = new BannerView(idBaner, AdSize.SmartBanner, AdPosition.Top);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Called when an ad request failed to load.
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        // Load the banner with the request.
        bannerView.LoadAd(request);


    }
    void InitInterstitial()
    {
        interstitial = new InterstitialAd(idInterstitial);
        // Register for ad events.
        interstitial.AdLoaded += HandleInterstitialAdLoaded;
        // Load an interstitial ad.
        LoadInterstitial();
    }
    void LoadInterstitial()
    {
        AdRequest request = new AdRequest.Builder().Build();

        interstitial.LoadAd(request);
        isInterstitialLoading = true;
    }
    void InterstitialShow()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            LoadInterstitial();
        }
        else
        {
            LoadInterstitial();
            showIntafterLoad = true;
        }
    }
    
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("Interstitial Failed to load: " + args.Message);
    }
     public void HandleInterstitialAdLoaded(object sender, EventArgs args)
    {
        isInterstitialLoading = false;

        if (showIntafterLoad)
        {
            InterstitialShow();
        }
        // Cleared after the call so a deferred show happens only once.
        showIntafterLoad = false;
    }
    public static void ShowInterstitial()
    {
        // Calls made before any Awake, or with no instance in the scene, do nothing.
        if (inst != null)
        {
            inst.InterstitialShow();
        }
    }
    
}
