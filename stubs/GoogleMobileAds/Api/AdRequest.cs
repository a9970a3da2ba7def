// Stand-in for the Google Mobile Ads plug-in (an ad service that these machines lack): a plain
// request, built by its Builder; it carries nothing, and every load that takes it succeeds.
namespace GoogleMobileAds.Api {
  /// <summary>
  /// A request for one ad.
  /// </summary>
  public class AdRequest {
    /// <summary>
    /// Builds a request.
    /// </summary>
    public class Builder {
      /// <summary>
      /// Returns the request.
      /// </summary>
      public AdRequest Build() {
        return new AdRequest();
      }
    }
  }
}
