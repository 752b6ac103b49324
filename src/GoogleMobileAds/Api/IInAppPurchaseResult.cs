namespace GoogleMobileAds.Api
{
    /// Finishes an in-app purchase when calling FinishPurchase
    public interface IInAppPurchaseResult
    {
#pragma warning disable 1591
        /// The product id for this purchase.
        string ProductId { get; }
#pragma warning restore 1591

        /// Finishes the in-app purchase and tell the network.  This consumes
        /// the purchase in Android.
        void FinishPurchase();
    }
}
