namespace GoogleMobileAds.Api {
  /// <summary>
  /// Maps to AdMob's gender enum and allows customers to target based on
  /// gender.
  /// </summary>
  public enum Gender {
    /// <summary>
    /// Unknown value.
    /// </summary>
    Unknown,

    /// <summary>
    /// Use this option for men.
    /// </summary>
    Male,

    /// <summary>
    /// Use this option for women.
    /// </summary>
    Female,
  }
}
