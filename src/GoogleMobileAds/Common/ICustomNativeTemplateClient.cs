/*
 * Client for a custom native ad template that reads text and image assets by key, lists asset
 * names, and reports clicks and impressions.
 */
namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId(); 

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        // Records that an impression has occurred.
        void RecordImpression();
    }
}
