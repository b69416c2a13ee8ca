/*
 * Contract for a native ad loader: LoadAd takes a request, and its outcome arrives through one of
 * two events, failure or a loaded custom template ad.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    public interface IAdLoaderClient {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
