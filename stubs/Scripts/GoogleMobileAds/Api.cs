// Stand-in for the ad SDK's request and event types that the client interfaces in src/GoogleMobileAds/Common name.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
