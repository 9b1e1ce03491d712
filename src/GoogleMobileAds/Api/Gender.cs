namespace GoogleMobileAds.Api
{
    // Describes an ad request's gender.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so it is also the default value of the enum.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
