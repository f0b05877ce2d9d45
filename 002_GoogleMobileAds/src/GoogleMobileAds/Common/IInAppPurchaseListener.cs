/*
 * Internal callbacks that report a finished in-app purchase and ask whether a purchase for a given
 * SKU is valid.
 */
namespace GoogleMobileAds.Common
{
    internal interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(Api.IInAppPurchaseResult result);
        bool FireIsValidPurchase(string sku);
    }
}
