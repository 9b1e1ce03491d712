using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface for mobile ads client.
    public interface IMobileAdsClient
    {
        // Initialize AdMob SDK.
        void Initialize(string appId);

        /// <summary>
        /// Volume and mute are set for the app as a whole, not per ad.
        /// </summary>
        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);
    }
}
