namespace GoogleMobileAds.Api
{
    // Defines the native ad type.
    public enum NativeAdType
    {
        /// <summary>
        /// The only member, so it is also the default value.
        /// </summary>
        CustomTemplate = 0,
    }
}
