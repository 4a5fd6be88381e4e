#region

using UnityEngine;

#endregion

namespace GoogleMobileAds.Common {
    /// <summary>
    /// AdSize and AdRequest come from GoogleMobileAds.Api, and position takes one of the six
    /// AdPosition values.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient {
        /// <summary>
        /// Creates a banner ad.
        /// </summary>
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
            GoogleMobileAds.Api.AdPosition position);

        /// <summary>
        /// Performs the ad fetching.
        /// </summary>
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        /// <summary>
        /// Shows the ad by bringing the view to the foreground.
        /// The ad view is visible by default.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the ad.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Clean up the banner ad.
        /// </summary>
        void DestroyBannerView();
    }
}
