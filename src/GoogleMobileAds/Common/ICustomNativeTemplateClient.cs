using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Accessors for one loaded custom native template ad.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Identifies which custom template this ad was built from.
        /// </summary>
        string GetTemplateId();

        // Gets an image as byte array using a key.
        byte[] GetImageByteArray(string key);

        // Returns list of asset name strings.
        List<string> GetAvailableAssetNames();

        // Returns the Text as specified by the key.
        string GetText(string key);

        // Called when the ad has been clicked.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
