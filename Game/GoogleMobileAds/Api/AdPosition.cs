namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positions on the screen where a banner view can
    /// be placed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// A BannerView at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// A BannerView at the bottom of the screen.
        /// </summary>
        Bottom
    }
}
