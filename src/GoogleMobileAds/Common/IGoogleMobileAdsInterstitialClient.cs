#region

using UnityEngine;

#endregion

namespace GoogleMobileAds.Common {
    /// <summary>
    /// IsLoaded is the check intertitialAdmob makes before showing an ad and before requesting one.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient {
        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Performs the ad fetching.
        /// </summary>
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        /// <summary>
        /// Returns true if the interstitial ad was loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows the ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Clean up the interstitial ad.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Sets android key and IInAppPurchaseListener callback object.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }

    /// <summary>
    /// FireIsValidPurchase returns the bool from the purchase check.
    /// </summary>
    internal interface IInAppPurchaseListener {
        /// <summary>
        /// Called when an InAppPurchase has finished.
        /// </summary>
        /// <param name="result">IInAppPurchaseResult object containing information about purchased product.</param>
        void FireOnInAppPurchaseFinished(GoogleMobileAds.Api.IInAppPurchaseResult result);

        /// <summary>
        /// Checks if a purchased product is valid.
        /// </summary>
        /// <param name="sku">Codigo del producto a comprar</param>
        bool FireIsValidPurchase(string sku);
    }
}
