using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This wraps one loaded custom template ad, whose assets are looked up by name. A key belongs
    /// to either the image or the text getter, and both return null when it is absent. Check
    /// GetAvailableAssetNames or handle null before using an asset.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the ad's template id.
        /// </summary>
        /// <return> The template ID. </return>
        string GetTemplateId ();

        /// <summary>
        /// Returns the asset with the given |key| of byte[] type, or null.
        /// </summary>
        /// <param name="key"> The name of the asset. </param>
        /// <return> The asset corresponding to the key provided. </return>
        byte[] GetImageByteArray (string key);

        /// <summary>
        /// Create a list of asset names that are present in the ads.
        /// </summary>
        /// <return> All the asset names present in the ad. </return>
        List<String> GetAvailableAssetNames ();

        /// <summary>
        /// Returns the asset with the given |key| of String type, or null.
        /// </summary>
        /// <param name="key"> The name of the asset. </param>
        /// <return> The string corresponding to the asset key provided. </return>
        string GetText (string key);

        /// <summary>
        /// To be called when clickable assets are clicked.
        /// </summary>
        /// <param name="assetName"> Name of the asset clicked.</param>
        void PerformClick (string assetName);

        /// <summary>
        /// To be called when the native ad impression is recorded.
        /// </summary>
        void RecordImpression ();
    }
}
