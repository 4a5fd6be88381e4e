#region

using UnityEngine;

#endregion

namespace GoogleMobileAds.Common {
    /// <summary>
    /// Each method matches by name one of the six ad events that intertitialAdmob subscribes to.
    /// </summary>
    internal interface IAdListener {
        /// <summary>
        /// Called when the ad is received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        /// <param name="message">Error message from ad request.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when the opens a GoogleMobileAdsOverlay.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when the ad is closing.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when the ad returns from a GoogleMobileAdsOverlay.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when the ad is leaving the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
