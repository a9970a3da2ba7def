// Stand-in for the Google Mobile Ads plug-in (an ad service that these machines lack): the event
// arguments that the plug-in's Common interfaces name. Nothing reads their contents.
using System;

namespace GoogleMobileAds.Api {
  /// <summary>
  /// Arguments of an ad's failure to load.
  /// </summary>
  public class AdFailedToLoadEventArgs : EventArgs {
  }

  /// <summary>
  /// Arguments of a loaded custom native template ad.
  /// </summary>
  public class CustomNativeEventArgs : EventArgs {
  }
}
