/*
 * Contract for reading a custom native template ad: its template id, its text and image assets by
 * name, and click and impression reporting.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        /// <summary>
        /// Image assets come back as raw bytes, looked up by the same kind of key as text.
        /// </summary>
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
}
