/*
 * Six screen anchors for placing an ad; Top is the default zero value.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight
    }
}
