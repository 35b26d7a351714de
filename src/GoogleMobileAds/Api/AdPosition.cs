/*
 * Lists the screen positions an ad can be placed at: top, bottom, or one of four corners.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
#pragma warning disable 1591 // enums should be documented
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
#pragma warning restore 1591 // enums should be documented
    }
}
