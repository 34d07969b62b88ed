using System;

namespace ZucksAdNetwork {

/// <summary>
/// Zucks interstitial manager.
/// </summary>
interface IZucksInterstitialManager {
    /// <summary>
    /// Raises the receive ad event.
    /// </summary>
    event EventHandler<EventArgs> OnReceiveAd;
    /// <summary>
    /// Raises the fail ad event.
    /// </summary>
    event EventHandler<EventArgs> OnLoadFailAd;
    /// <summary>
    /// Raises the show ad event.
    /// </summary>
    event EventHandler<EventArgs> OnShowAd;
    /// <summary>
    /// Raises the show fail ad event.
    /// </summary>
    event EventHandler<EventArgs> OnShowFailAd;
    /// <summary>
    /// Raises the cancel display rate event.
    /// </summary>
    event EventHandler<EventArgs> OnCancelDisplayRate;    
    /// <summary>
    /// Raises the tap ad event.
    /// </summary>
    event EventHandler<EventArgs> OnTapAd;
    /// <summary>
    /// Raises the dismiss ad event.
    /// </summary>
    event EventHandler<EventArgs> OnDismissAd;
    /// <summary>
    /// Loads the interstitial.
    /// </summary>
    /// <param name="frameId">Frame identifier.</param>
    /// <param name="unityVersion">Unity version.</param>
    /// <param name="pluginVersion">Plugin version.</param>
    void LoadInterstitial(string frameId, string unityVersion, string pluginVersion);  
	/// <summary>
	/// Shows the interstitial.
	/// </summary>
    void ShowInterstitial();  
    /// <summary>
    /// Dismisses the interstitial.
    /// </summary>  
    void DismissInterstitial();  
    /// <summary>
    /// Destroies the interstitial.
    /// </summary>  
    void DestroyInterstitial();  
}
}
