using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Access to one loaded custom native template ad. Asset keys for GetText, GetImageByteArray
    /// and PerformClick come from GetAvailableAssetNames.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the string representation of the unique ad template ID.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets the byte[] representation of the custom native template image for a given key.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the text for a given key.
        /// </summary>
        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
