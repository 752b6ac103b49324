namespace GoogleMobileAds.Api
{
    /// Used to indicate the resolution of an in-app purchase.
    public enum PurchaseResolutionType
    {
        /// Indicates the purchase and furfilment was unsuccessful
        Failure,

        /// Indicates the purchase and furfilment was successful
        Success,

        /// Indices the purchase and furfilment was cancelled
        Cancelled,

        /// Indicates the purchase was unsuccessful because the product was
        /// invalid
        InvalidProduct
    }
}
