namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumeration representing the different genders an ad request can be represented.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so a gender left unset reads as Unknown.
        /// </summary>
        Unknown, // Unknown.
        Male,
        Female
    }
}
