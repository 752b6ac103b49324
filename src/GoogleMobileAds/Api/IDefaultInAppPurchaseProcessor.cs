using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// Processes the in-app purchase when per ICustomInAppPurchase.
    public interface IDefaultInAppPurchaseProcessor
    {
        /// Informs the receiver that an in-app purchase is finished and ready to
        /// be processed. The implementation defines the processor dependency and
        /// decides how to process the in-app purchase. This is void, ignoring
        /// ad request when the purchase is invalid.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// Takes the android publice key to locally processes transaction, 
        /// assists IsValidPurchase method.
        string AndroidPublicKey { get; }

        /// Checks if the transaction is valid for the supplied sku inside.
        bool IsValidPurchase(string sku);
    }
}
