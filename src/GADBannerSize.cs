// This corresponds to the GADAdSize constants of the Google Mobile Ads SDK.
public enum GADBannerSize
{
    /// <summary>
    /// Starts at 1, so the default value 0 names no size.
    /// </summary>
    BANNER = 1,
    SMART_BANNER,
    FULL_BANNER,
    LEADERBOARD,
    MEDIUM_RECTANGLE
}
