/*
 * Defines three gender values; Unknown is zero, so it is the default.
 */
#region


#endregion

namespace GoogleMobileAds.Api {
    public enum Gender {
        Unknown,
        Male,
        Female
    }
}
