namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumaration representing the different positions on the screen an
    /// <see cref="BannerView"/> can be anchored to.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top is 0, so it is the default position.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
