namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A set of allowed gender values to be sent to the mediation adapters.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female
    };
}
