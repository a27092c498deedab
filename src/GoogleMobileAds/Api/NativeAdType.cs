namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad formats that can be requested.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A custom native template ad.
        /// </summary>
        CustomTemplate
    }
}
