// Stand-in for the Google Mobile Ads plug-in (an ad service that these machines lack): a
// rewarded video. Showing one draws nothing: it writes a line for the host, pays its reward
// through its event and closes at once.
using System;

using UnityEngine;

namespace GoogleMobileAds.Api {
  /// <summary>
  /// A rewarded video ad.
  /// </summary>
  public class RewardedAd {
    /// <summary>
    /// When set, loads find no ad, as without a network (no such switch in the plug-in).
    /// </summary>
    public static bool NoFill;

    /// <summary>
    /// Fired when the user has watched the video and earned its reward.
    /// </summary>
    public event EventHandler<EventArgs> OnUserEarnedReward;

    /// <summary>
    /// Fired when the shown ad closes.
    /// </summary>
    public event EventHandler<EventArgs> OnAdClosed;

    /// <summary>
    /// Creates a rewarded video for the given ad unit.
    /// </summary>
    public RewardedAd(string adUnitId) {
    }

    /// <summary>
    /// Loads an ad, unless there is none to give.
    /// </summary>
    public void LoadAd(AdRequest request) {
      loaded = !NoFill;
    }

    /// <summary>
    /// Whether an ad is loaded and ready to show.
    /// </summary>
    public bool IsLoaded() {
      return loaded;
    }

    /// <summary>
    /// Shows the loaded video, which is then used up.
    /// </summary>
    public void Show() {
      if (!loaded) {
        return;
      }
      loaded = false;
      Debug.Log("ad: rewarded video");
      OnUserEarnedReward?.Invoke(this, EventArgs.Empty);
      OnAdClosed?.Invoke(this, EventArgs.Empty);
    }

    private bool loaded;
  }
}
