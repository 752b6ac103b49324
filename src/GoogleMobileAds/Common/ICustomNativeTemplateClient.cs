using GoogleMobileAds.Api;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Defines a NativeTemplateAd client.  This client provides a wrapper for
    // Objective-C NativeTemplateAds or Java NativeTemplateAdss.
    internal interface ICustomNativeTemplateClient
    {
        // Returns the template id for this custom native ad.
        string GetTemplateId();

        // Returns the byte array representation of the image asset for the key.
        byte[] GetImageByteArray(string key);

        // Returns the list of text and image assets available.
        List<string> GetAvailableAssetNames();

        // Returns the value of the corresponding text asset.
        string GetText(string key);

        // Performs click for the specificied asset name.
        void PerformClick(string assetName);

        // Records an AdMob impression for this ad, as well as user impression.
        void RecordImpression();
    }
}
