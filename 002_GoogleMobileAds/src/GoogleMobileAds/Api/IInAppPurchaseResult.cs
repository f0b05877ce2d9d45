namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Result of an in-app purchase, received by an IInAppPurchaseHandler.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Indicates that the in-app purchase has been processed and is no longer needed in
        /// memory. Failing to call this method before an ad expires will cause a memory leak.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the sku of this in-app purchase.
        /// </summary>
        string ProductId { get; }

    }
}
