/// <summary>
/// Five ad state.
/// </summary>
public enum FiveAdState {
  /// <summary>
  /// Starts at 1; the later states count up from there, ending with ERROR at 6.
  /// </summary>
  NOT_LOADED = 1,
  LOADING,
  LOADED,
  SHOWING,
  CLOSED,
  ERROR
}
