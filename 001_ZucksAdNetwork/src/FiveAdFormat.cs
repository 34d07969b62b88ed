/// <summary>
/// Five ad format.
/// </summary>
public enum FiveAdFormat {
  /// <summary>
  /// Values skip 4 and 6, so cast raw numbers with care.
  /// </summary>
  INTERSTITIAL_LANDSCAPE = 1,
  INTERSTITIAL_PORTRAIT = 2,
  IN_FEED = 3,
  W320_H180 = 5,
  CUSTOM_LAYOUT = 7,
  VIDEO_REWARD = 8
}
