/*
 * Gender values with fixed numeric codes, where zero means unknown.
 */
using UnityEngine;

namespace GoogleMobileAds.Api {
    public enum Gender {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
