using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implement this interface to listen to in-app purchase events.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Notifies this object that an in-app purchase was completed.
        /// </summary>
        /// <param name="result">
        /// The result of the in-app purchase. <c>FinishPurchase</c> should only be called once the
        /// in-app purchase has been processed.
        /// </param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Asks this object if an in-app purchase is valid. Consumers of the Google Mobile Ads
        /// interstitial ad should use this method to implement anti-fraud techniques such as
        /// signature validation. For more information, see
        /// http://developer.android.com/guide/google/play/billing/billing_best_practices.html.
        /// </summary>
        /// <param name="sku">Identifies a product for sale.</param>
        /// <returns>A value indicating if the in-app purchase is valid.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The public key provided by the Google Play developer console. This value is used
        /// for signature validation of in-app purchases in the Android version.
        /// For more information, see
        /// http://developer.android.com/guide/google/play/billing/billing_integrate.html#billing-purchase-flow.
        /// The implementer must provide a non-null value for the public key in the Android version
        /// of their app for in-app purchases to work.
        /// </summary>
        String AndroidPublicKey
        {
            // Only a getter is declared. Callers can read the key through this interface but never
            // set it, so the implementer decides how it is produced.
            get;
        }

    }
}
