namespace GoogleMobileAds.Api
{
    /// Processes the in-app purchase when per ICustomInAppPurchase.
    public interface ICustomInAppPurchaseProcessor
    {
        /// Informs the receiver that an in-app purchase is finished and ready to
        /// be processed. The implementation defines the processor dependency and
        /// decides how to process the in-app purchase.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
