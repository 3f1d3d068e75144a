namespace GoogleMobileAds.Api {
  /// <summary>
  /// Represents a banner ad position.
  /// </summary>
  public enum AdPosition {
    /// <summary>
    /// Represents the top-of-screen position.
    /// </summary>
    Top,
    /// <summary>
    /// Represents the bottom-of-screen position.
    /// </summary>
    Bottom,
    /// <summary>
    /// Represents the top-left position.
    /// </summary>
    TopLeft,
    /// <summary>
    /// Represents the top-right position.
    /// </summary>
    TopRight,
    /// <summary>
    /// Represents the bottom-left position.
    /// </summary>
    BottomLeft,
    /// <summary>
    /// Represents the bottom-right position.
    /// </summary>
    BottomRight
  }
}
