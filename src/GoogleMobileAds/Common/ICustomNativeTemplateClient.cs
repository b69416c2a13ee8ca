/*
 * Contract for reading a loaded custom template ad: its template id, its asset names, text and
 * image bytes by key, and reporting clicks and impressions.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common {
    public interface ICustomNativeTemplateClient {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
