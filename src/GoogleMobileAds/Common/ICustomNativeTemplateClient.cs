using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines an interface for Custom Native capabilities that need to implemented by the
    /// platform specific specializations.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Raw bytes; turning them into an image is left to the caller.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Lists the keys usable with GetText and GetImageByteArray.
        /// </summary>
        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
