using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Each member raises one ad event. Only the failure event carries data, the error message.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when the user is about to return to the application after tapping on an ad.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when the user returned to the application after tapping on an ad.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when the user has left the app.
        /// </summary>
        void FireAdLeftApplication();
    }
}
