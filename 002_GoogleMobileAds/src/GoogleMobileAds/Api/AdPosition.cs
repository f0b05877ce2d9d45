namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Position where a banner will be placed within a screen.
    /// If a banner is placed at the same position as another banner, the latest one overrides the
    /// other.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Numbers are explicit, so reordering members keeps their values.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5
    }
}
