#region

using UnityEngine;

#endregion

namespace GoogleMobileAds.Api {
    /// <summary>
    /// Passed to IInAppPurchaseHandler.OnInAppPurchaseFinished once a purchase ends.
    /// </summary>
    public interface IInAppPurchaseResult {
        /// <summary>
        /// Marks a purchase as completed.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the product ID of the purchase.
        /// </summary>
        string ProductId { get; }
    }

    /// <summary>
    /// IInAppPurchaseListener has the same two calls with a Fire prefix.
    /// </summary>
    public interface IInAppPurchaseHandler {
        /// <summary>
        /// Called when an InAppPurchase has finished.
        /// </summary>
        /// <param name="result">IInAppPurchaseResult object containing information about purchased product.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Checks if a purchased product is valid.
        /// </summary>
        /// <param name="sku">Codigo del producto a comprar</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Returns the public key to use on Android for the in app purchases.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
