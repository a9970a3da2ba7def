namespace GoogleMobileAds.Api {
  /// <summary>
  /// Maps to the native ad type enum and allows customers to request
  /// a specific type of native ad.
  /// </summary>
  public enum NativeAdType {
    /// <summary>
    /// Customer Template native ad type. In this case the customer should
    /// use the CustomNativeTemplateAd
    /// </summary>
    CustomTemplate,
  }
}
