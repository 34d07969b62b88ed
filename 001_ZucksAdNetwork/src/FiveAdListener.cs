/// <summary>
/// Five ad listener.
/// </summary>
public interface FiveAdListener {
  /// <summary>
  /// Each callback receives the FiveAdInterface it concerns, so one listener can tell several slots
  /// apart.
  /// </summary>
  void OnFiveAdLoad(FiveAdInterface f);
  /// <summary>
  /// Failures also carry a FiveAdErrorCode giving the reason.
  /// </summary>
  void OnFiveAdError(FiveAdInterface f, FiveAdErrorCode errorCode);
  void OnFiveAdClick(FiveAdInterface f);
  void OnFiveAdClose(FiveAdInterface f);
  void OnFiveAdStart(FiveAdInterface f);
  void OnFiveAdPause(FiveAdInterface f);
  void OnFiveAdResume(FiveAdInterface f);
  void OnFiveAdViewThrough(FiveAdInterface f);
  void OnFiveAdReplay(FiveAdInterface f);
}
