// Stand-in for the Google Mobile Ads plug-in (an ad service that these machines lack): a
// full-screen ad. Showing one draws nothing: it writes a line for the host and closes at once.
using System;

using UnityEngine;

namespace GoogleMobileAds.Api {
  /// <summary>
  /// An interstitial ad.
  /// </summary>
  public class InterstitialAd {
    /// <summary>
    /// How many interstitials have been shown, for the host (no such count in the plug-in).
    /// </summary>
    public static int ShownCount { get; private set; }

    /// <summary>
    /// Fired when the shown ad closes.
    /// </summary>
    public event EventHandler<EventArgs> OnAdClosed;

    /// <summary>
    /// Creates an interstitial for the given ad unit.
    /// </summary>
    public InterstitialAd(string adUnitId) {
    }

    /// <summary>
    /// Loads an ad.
    /// </summary>
    public void LoadAd(AdRequest request) {
      loaded = true;
    }

    /// <summary>
    /// Whether an ad is loaded and ready to show.
    /// </summary>
    public bool IsLoaded() {
      return loaded;
    }

    /// <summary>
    /// Shows the loaded ad, which is then used up.
    /// </summary>
    public void Show() {
      if (!loaded) {
        return;
      }
      loaded = false;
      ShownCount++;
      Debug.Log("ad: interstitial");
      OnAdClosed?.Invoke(this, EventArgs.Empty);
    }

    private bool loaded;
  }
}
