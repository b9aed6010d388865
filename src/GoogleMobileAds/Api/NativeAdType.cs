namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumaration representing the different native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The only member, so it is also the default value.
        /// </summary>
        CustomTemplate,
    }
}
