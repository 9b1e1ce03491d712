using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface for the client side of the custom native template ad object.
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Asset getters take string keys. GetAvailableAssetNames lists the asset names this ad
        /// exposes.
        /// </summary>
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
