using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// Defines the interface for loading native ads. Native ads are typically
  /// loaded asynchronously, which means that events are used to notify the
  /// caller of results.
  /// </summary>
  public interface IAdLoaderClient {
    /// <summary>
    /// Event fired when an ad failed to load.
    /// </summary>
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    /// <summary>
    /// Event fired when a CustomNativeTemplateAd gets loaded.
    /// </summary>
    event EventHandler<CustomNativeEventArgs>
        OnCustomNativeTemplateAdLoaded;

    /// <summary>
    /// Begins loading an ad using the provided request.
    /// </summary>
    void LoadAd(AdRequest request);
  }
}
