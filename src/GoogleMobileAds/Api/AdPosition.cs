namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Members have no explicit values, so their numbers follow declaration order. Inserting or
    /// reordering members changes what existing values mean.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Places the ad at the top, horizontally centered.
        /// </summary>
        Top,
        
        /// <summary>
        /// Places an ad at the bottom, horizontally centered. This is the default.
        /// </summary>
        Bottom,
        
        /// <summary>
        /// Places the ad in the top left corner of the game view.
        /// </summary>
        TopLeft,
        
        /// <summary>
        /// Places the ad in the top right corner of the game view.
        /// </summary>
        TopRight,

        /// <summary>
        /// Places the ad in the bottom left corner of the game view.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Places the ad in the bottom right corner of the game view.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Places the ad in the center of the game view.
        /// </summary>
        Center
    }
}
