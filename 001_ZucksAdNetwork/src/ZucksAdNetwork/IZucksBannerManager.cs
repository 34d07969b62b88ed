using System;

namespace ZucksAdNetwork {

/// <summary>
/// Zucks banner manager.
/// </summary>
interface IZucksBannerManager {
     /// <summary>
     /// Raises the receive ad event.
     /// </summary>
     event EventHandler<EventArgs> OnReceiveAd;
    /// <summary>
    /// Raises the tap ad event.
    /// </summary>
     event EventHandler<EventArgs> OnTapAd;
    /// <summary>
    /// Raises the fail ad event.
    /// </summary>
     event EventHandler<EventArgs> OnFailAd;
     /// <summary>
     /// Loads the banner.
     /// </summary>
     /// <param name="frameId">Frame identifier.</param>
     /// <param name="x">The x coordinate.</param>
     /// <param name="y">The y coordinate.</param>
     /// <param name="adSizeType">Ad size type.</param>
     /// <param name="unityVersion">Unity version.</param>
     /// <param name="pluginVersion">Plugin version.</param>
     void LoadBanner(string frameId, PositionX x, PositionY y, AdSizeType adSizeType, bool sizeAdjust, string unityVersion, string pluginVersion);
    /// <summary>
    /// Hides the banner.
    /// </summary>
    void HideBanner();
    /// <summary>
    /// Destroies the banner.
    /// </summary>
    void DestroyBanner();
}
}
