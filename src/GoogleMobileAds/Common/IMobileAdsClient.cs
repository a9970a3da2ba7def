/*
 * Declares the platform client for global Mobile Ads SDK settings: initialisation with an app id,
 * app volume and mute, and pausing on background under iOS.
 */
namespace GoogleMobileAds.Common {
  public interface IMobileAdsClient {
    // Initialize the Mobile Ads SDK.
    void Initialize(string appId);

    // Sets the application volume between 0.0f and 1.0f.
    void SetApplicationVolume(float volume);

    // Sets whether the application is muted.
    void SetApplicationMuted(bool muted);

    // Sets whether to pause the app on background.
    void SetiOSAppPauseOnBackground(bool pause);
  }
}
