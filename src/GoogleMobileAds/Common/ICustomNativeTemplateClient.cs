using System.Collections.Generic;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// ICustomNativeTemplateClient defines an interface for interacting with
  /// a native ad. The client receives these assets from the Google Mobile
  /// Ads SDK.
  /// </summary>
  public interface ICustomNativeTemplateClient {
    /// <summary>
    /// Gets the identifier corresponding to the native template
    /// that was returned.
    /// This may be used by a client to determine which type of ad to create.
    /// </summary>
    string GetTemplateId();

    /// <summary>
    /// Gets the image asset for the specified key.
    /// </summary>
    byte[] GetImageByteArray(string key);

    /// <summary>
    /// Gets a list of assets (text or images) which are available for this
    /// native ad.
    /// </summary>
    List<string> GetAvailableAssetNames();

    /// <summary>
    /// Gets the text corresponding to the specified asset name.
    /// </summary>
    string GetText(string key);

    /// <summary>
    /// Performs a click on an asset. This will open an appropriate webview.
    /// Will throw if not called from the main thread.
    /// </summary>
    void PerformClick(string assetName);

    /// <summary>
    /// Records an impression. Passing a key is currently not supported.
    /// This API will register impression on the whole ad.
    /// Will throw if not called from the main thread.
    /// </summary>
    void RecordImpression();
  }
}
