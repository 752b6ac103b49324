using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Interface for the native client to cache banner ad properties then spawn
    // it for a creative page to display. BannerAd.cs will call these methods.
    internal interface INativeExpressAdClient
    {
        // Occurs when an native express ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Occurs when an native express ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when a native express ad is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Occurs when a native express ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Occurs when the user has left the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a native express ad view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a native express ad.
        void LoadAd(AdRequest request);

        // Displays the native express view on the screen.
        void ShowNativeExpressAdView();

        // Hides the native express view from the screen.
        void HideNativeExpressAdView();

        // Destroys the native express view.
        void DestroyNativeExpressAdView();
    }

}
