namespace GoogleMobileAds.Api {
  /// <summary>
  /// Positions for banner ads when using <c>Show()</c>.
  /// </summary>
  public enum AdPosition {
    /// <summary>
    /// Top of screen.
    /// </summary>
    Top,

    /// <summary>
    /// Bottom of screen.
    /// </summary>
    Bottom,

    /// <summary>
    /// Top left of screen.
    /// </summary>
    TopLeft,

    /// <summary>
    /// Top right of screen.
    /// </summary>
    TopRight,

    /// <summary>
    /// Bottom left of screen.
    /// </summary>
    BottomLeft,

    /// <summary>
    /// Bottom right of screen.
    /// </summary>
    BottomRight,

    /// <summary>
    /// Center of screen.
    /// </summary>
    Center,
  }
}
