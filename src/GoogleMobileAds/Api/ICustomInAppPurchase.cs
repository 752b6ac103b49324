namespace GoogleMobileAds.Api
{
    /// Defines a in-app purchase to complete as part of the Google Mobile Ads
    /// SDK flow.
    public interface ICustomInAppPurchase
    {
#pragma warning disable 1591
        /// The product id for this purchase.
        string ProductId { get; }
#pragma warning restore 1591

        /// Records the SDK specific resolution for the in-app purchase.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
