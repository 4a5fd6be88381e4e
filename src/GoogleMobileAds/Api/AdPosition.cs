/*
 * Lists the screen positions a banner view can be placed at.
 */
#region


#endregion

namespace GoogleMobileAds.Api {
    public enum AdPosition {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
