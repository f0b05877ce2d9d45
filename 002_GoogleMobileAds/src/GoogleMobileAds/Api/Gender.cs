namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender targeting values.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset value means Unknown.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
