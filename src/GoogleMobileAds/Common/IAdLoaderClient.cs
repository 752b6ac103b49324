using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{

    /// <summary>
    /// After LoadAd, the result arrives through an event: either a loaded custom native template ad
    /// or a failure.
    /// </summary>
    internal interface IAdLoaderClient
    {

        // Occurs when an ad loader fails to receive an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
                
        // Occurs when an ad loader has loaded a native ad template ad.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        
        // Requests an ad from this ad loaded.
        void LoadAd(AdRequest request);

    }

}
