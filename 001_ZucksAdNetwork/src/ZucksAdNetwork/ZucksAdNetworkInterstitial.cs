using System;
using UnityEngine;

namespace ZucksAdNetwork {

/// <summary>
/// ZucksAdNetworkInterstitial.
/// </summary>
public class ZucksAdNetworkInterstitial : MonoBehaviour {

    /// <summary>
    /// The frame identifier.
    /// </summary>
    [SerializeField]
    FrameId frameId;

    /// <summary>
    /// The unity version.
    /// </summary>
    string unityVersion;

    /// <summary>
    /// The interstitial manager.
    /// </summary>
    IZucksInterstitialManager interstitialManager;

    /// <summary>
    /// Raises the receive ad event.
    /// </summary>
    public event EventHandler<EventArgs> OnReceiveAd = delegate {};

    /// <summary>
    /// Raises the load fail ad event.
    /// </summary>
    public event EventHandler<EventArgs> OnLoadFailAd = delegate {};

    /// <summary>
    /// Raises the show ad event.
    /// </summary>
    public event EventHandler<EventArgs> OnShowAd = delegate {};

    /// <summary>
    /// Raises the show fail ad event.
    /// </summary>
    public event EventHandler<EventArgs> OnShowFailAd = delegate {};

    /// <summary>
    /// Raises the cancel display rate event.
    /// </summary>
    public event EventHandler<EventArgs> OnCancelDisplayRate = delegate {};

    /// <summary>
    /// Raises the tap ad event.
    /// </summary>
    public event EventHandler<EventArgs> OnTapAd = delegate {};

    /// <summary>
    /// Raises the dismiss ad event.
    /// </summary>
    public event EventHandler<EventArgs> OnDismissAd = delegate {};

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake () {

        // Captured once here so every Load call reports the same engine version without asking the
        // engine again.
        this.unityVersion = Application.unityVersion;
        // Only the Android manager is ever created, so the iOS frame id below is never read by
        // this component.
        this.interstitialManager = new AndroidZucksInterstitialManager ();
        // Each handler re-raises with this component as sender, so subscribers see the component
        // rather than the manager.
        this.interstitialManager.OnReceiveAd += (object sender, EventArgs args) =>
        {
            this.OnReceiveAd (this, args);
        };
        this.interstitialManager.OnLoadFailAd += (object sender, EventArgs args) =>
        {
            this.OnLoadFailAd (this, args);
        };
        this.interstitialManager.OnShowAd += (object sender, EventArgs args) =>
        {
            this.OnShowAd (this, args);
        };
        this.interstitialManager.OnShowFailAd += (object sender, EventArgs args) =>
        {
            this.OnShowFailAd (this, args);
        };
        this.interstitialManager.OnCancelDisplayRate += (object sender, EventArgs args) =>
        {
            this.OnCancelDisplayRate (this, args);
        };
        this.interstitialManager.OnTapAd += (object sender, EventArgs args) =>
        {
            this.OnTapAd (this, args);
        };
        this.interstitialManager.OnDismissAd += (object sender, EventArgs args) =>
        {
            this.OnDismissAd (this, args);
        };
    }

    /// <summary>
    /// Load this instance.
    /// </summary>
    public void Load() {

        // Takes the Android frame id; a missing or empty value is passed through unchecked.
        string frameId = this.frameId.android;
        // The plugin version sent with each request is this fixed string and must be updated along
        // with the plugin.
        this.interstitialManager.LoadInterstitial (frameId, this.unityVersion, "2.1.11");
    }

    /// <summary>
    /// Show this instance.
    /// </summary>
    public void Show() {
        this.interstitialManager.ShowInterstitial();
    }

    /// <summary>
    /// Dismiss this instance.
    /// </summary>
    public void Dismiss() {
        this.interstitialManager.DismissInterstitial();
    }
        
    /// <summary>
    /// Releases the native ad when the object goes away; it relies on Awake having run, since the
    /// manager is null before then.
    /// </summary>
    void OnDestroy() {
        this.interstitialManager.DestroyInterstitial();
    }

    /// <summary>
    /// Serializable so both ids can be set per platform in the Inspector.
    /// </summary>
    [Serializable]
    internal class FrameId {
        [SerializeField]
        internal string android;
        [SerializeField]
        internal string iOS;
    }

}

}
