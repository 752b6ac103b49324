using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Interface for the native client to cache banner ad properties then spawn
    // it for a creative page to display.
    internal interface IBannerClient
    {
        // Occurs when an ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Occurs when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when a banner ad is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Occurs when a banner ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Occurs when the user has left the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner ad view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an banner ad.
        void LoadAd(AdRequest request);
        
        // Displays the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }

}
