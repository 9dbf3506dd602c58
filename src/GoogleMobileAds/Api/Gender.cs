namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enum specifying a gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so it is the default for an unset value.
        /// </summary>
        Unknown,
        Male,
        Female,
    }
}
