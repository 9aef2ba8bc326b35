namespace GoogleMobileAds.Api
{
    // AdPosition allows placing an AdView on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// Values are implicit: Top is 0 and BottomRight is 5.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
