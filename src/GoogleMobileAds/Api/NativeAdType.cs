/*
 * Lists the kinds of native ad; custom template is the only kind.
 */
using UnityEngine;

namespace GoogleMobileAds.Api {
    public enum NativeAdType {
        CustomTemplate
    }
}
