// Stand-in for the Google Mobile Ads plug-in (an ad service that these machines lack): a banner
// at a place on the screen. Nothing is drawn; the host reads which banners show.
using System.Collections.Generic;

namespace GoogleMobileAds.Api {
  /// <summary>
  /// Sizes of banner ads.
  /// </summary>
  public class AdSize {
    /// <summary>
    /// A standard banner.
    /// </summary>
    public static readonly AdSize Banner = new AdSize();

    /// <summary>
    /// A banner as wide as the screen.
    /// </summary>
    public static readonly AdSize SmartBanner = new AdSize();
  }

  /// <summary>
  /// A banner ad.
  /// </summary>
  public class BannerView {
    /// <summary>
    /// The banners on the screen now, for the host (no such list in the plug-in).
    /// </summary>
    public static readonly List<BannerView> Showing = new List<BannerView>();

    /// <summary>
    /// Where the banner stands.
    /// </summary>
    public AdPosition Position { get; }

    /// <summary>
    /// Creates a banner of the given size at the given place; it shows nothing until loaded and shown.
    /// </summary>
    public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
      Position = position;
    }

    /// <summary>
    /// Loads the banner's ad.
    /// </summary>
    public void LoadAd(AdRequest request) {
      loaded = true;
    }

    /// <summary>
    /// Shows the banner once its ad is loaded.
    /// </summary>
    public void Show() {
      if (loaded && !Showing.Contains(this)) {
        Showing.Add(this);
      }
    }

    /// <summary>
    /// Hides the banner.
    /// </summary>
    public void Hide() {
      Showing.Remove(this);
    }

    private bool loaded;
  }
}
