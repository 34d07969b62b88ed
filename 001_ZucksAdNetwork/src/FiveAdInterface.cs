/*
 * Contract for one ad slot, identified by a slot id, whose load progress is read as a FiveAdState.
 */
using UnityEngine;

/// <summary>
/// Five ad interface.
/// </summary>
public interface FiveAdInterface {
  FiveAdListener GetListener();
  void SetListener(FiveAdListener listener);
  string GetSlotId();
  bool IsSoundEnabled();
  void EnableSound(bool enabled);
  FiveAdState GetState();
  void LoadAd();
}
