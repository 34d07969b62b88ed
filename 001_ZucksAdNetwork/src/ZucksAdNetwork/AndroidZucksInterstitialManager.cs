using System;
using UnityEngine;

namespace ZucksAdNetwork {

/// <summary>
/// Android zucks interstitial manager.
/// </summary>
class AndroidZucksInterstitialManager : IZucksInterstitialManager {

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
    /// The Java interstitial, which reports back through the listener.
    /// </summary>
    AndroidJavaObject interstitial;

    public AndroidZucksInterstitialManager () {
        this.interstitial = new AndroidJavaObject ("net.zucks.unity.ZucksInterstitial", new Listener (this));
    }

    public void LoadInterstitial (string frameId, string unityVersion, string pluginVersion) {
        this.interstitial.Call ("load", frameId, unityVersion, pluginVersion);
    }

    public void ShowInterstitial () {
        this.interstitial.Call ("show");
    }

    public void DismissInterstitial () {
        this.interstitial.Call ("dismiss");
    }

    public void DestroyInterstitial () {
        this.interstitial.Call ("destroy");
        this.interstitial.Dispose ();
    }

    /// <summary>
    /// The Java listener; each callback raises the event of the same name.
    /// </summary>
    class Listener : AndroidJavaProxy {

        AndroidZucksInterstitialManager manager;

        public Listener (AndroidZucksInterstitialManager manager) : base ("net.zucks.unity.ZucksInterstitialListener") {
            this.manager = manager;
        }

        void onReceiveAd () { this.manager.OnReceiveAd (this.manager, EventArgs.Empty); }
        void onLoadFailAd () { this.manager.OnLoadFailAd (this.manager, EventArgs.Empty); }
        void onShowAd () { this.manager.OnShowAd (this.manager, EventArgs.Empty); }
        void onShowFailAd () { this.manager.OnShowFailAd (this.manager, EventArgs.Empty); }
        void onCancelDisplayRate () { this.manager.OnCancelDisplayRate (this.manager, EventArgs.Empty); }
        void onTapAd () { this.manager.OnTapAd (this.manager, EventArgs.Empty); }
        void onDismissAd () { this.manager.OnDismissAd (this.manager, EventArgs.Empty); }
    }
}
}
