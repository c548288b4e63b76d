using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// LoadAd returns nothing. The result arrives through one of the two events below.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Raised when loading fails, with the failure in the event arguments.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Subscribe to both events before calling this, or the result can be missed.
        /// </summary>
        void LoadAd(AdRequest request);
    }

    // ICustomNativeTemplateClient defines an interface for Unity code to access native code.
    public interface ICustomNativeTemplateClient
    {
        // Returns the ad template ID for the loaded ad.
        string GetTemplateId();

        // Returns the image asset for the given key, or null if the asset is not available or
        // wasn't loaded yet.
        byte[] GetImageByteArray(string key);

        // Returns the list of available asset names, which can be used with GetText and GetImage.
        List<string> GetAvailableAssetNames();

        // Returns the text asset for the given key, or NULL if the asset is not available.
        string GetText(string key);

        // Performs a click operation on the asset with the given key.
        void PerformClick(string assetName);

        // Notifies the native code that the ad was presented to the user.
        void RecordImpression();
    }
}
