// Stand-in for the ironSource plug-in, which no registry serves here: called members only, each
// printing what it is asked. A banner loads and shows as asked; an interstitial loads, then shows
// and closes; no rewarded video is available.
using System;

public static class IronSourceAdUnits
{
    public const string BANNER = "banner";
    public const string INTERSTITIAL = "interstitial";
    public const string REWARDED_VIDEO = "rewardedvideo";
}

public class IronSourceBannerSize
{
    public static readonly IronSourceBannerSize BANNER = new IronSourceBannerSize();
}

public enum IronSourceBannerPosition { TOP, BOTTOM }

public class IronSourceError { }

public class IronSourcePlacement { }

public static class IronSourceEvents
{
    public static event Action onBannerAdLoadedEvent;
    public static event Action<IronSourceError> onBannerAdLoadFailedEvent;
    public static event Action onBannerAdClickedEvent;
    public static event Action onBannerAdScreenPresentedEvent;
    public static event Action onBannerAdScreenDismissedEvent;
    public static event Action onBannerAdLeftApplicationEvent;

    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static event Action onRewardedVideoAdStartedEvent;
    public static event Action onRewardedVideoAdEndedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

    public static event Action onInterstitialAdReadyEvent;
    public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent;
    public static event Action onInterstitialAdShowSucceededEvent;
    public static event Action<IronSourceError> onInterstitialAdShowFailedEvent;
    public static event Action onInterstitialAdClickedEvent;
    public static event Action onInterstitialAdOpenedEvent;
    public static event Action onInterstitialAdClosedEvent;

    internal static void BannerLoaded() { onBannerAdLoadedEvent?.Invoke(); }
    internal static void InterstitialReady() { onInterstitialAdReadyEvent?.Invoke(); }

    /// <summary>
    /// All three are raised at once inside showInterstitial; the plug-in raises them later, as the
    /// ad opens and the player closes it.
    /// </summary>
    internal static void InterstitialShown()
    {
        onInterstitialAdOpenedEvent?.Invoke();
        onInterstitialAdShowSucceededEvent?.Invoke();
        onInterstitialAdClosedEvent?.Invoke();
    }
}

public class IronSource
{
    public static readonly IronSource Agent = new IronSource();
    bool interstitialReady;

    static void Print(string what) { Console.WriteLine("[ironSource] " + what); }

    public void init(string appKey, params string[] adUnits) { Print("init " + appKey + " " + string.Join(" ", adUnits)); }
    public void onApplicationPause(bool isPaused) { Print(isPaused ? "paused" : "resumed"); }
    public void shouldTrackNetworkState(bool track) { Print("track network state " + track); }
    public void validateIntegration() { Print("integration valid"); }
    public void setUserId(string userId) { Print("user " + userId); }

    public void loadBanner(IronSourceBannerSize size, IronSourceBannerPosition position)
    {
        Print("banner loaded at " + position);
        IronSourceEvents.BannerLoaded();
    }

    public void displayBanner() { Print("banner shown"); }
    public void hideBanner() { Print("banner hidden"); }
    public void destroyBanner() { Print("banner destroyed"); }

    /// <summary>
    /// Readies the ad and raises the ready event at once; the plug-in loads in the background and
    /// may report a load failure instead.
    /// </summary>
    public void loadInterstitial()
    {
        Print("interstitial loaded");
        interstitialReady = true;
        IronSourceEvents.InterstitialReady();
    }

    public bool isInterstitialReady() { return interstitialReady; }

    public void showInterstitial()
    {
        Print("interstitial shown, then closed");
        interstitialReady = false;
        IronSourceEvents.InterstitialShown();
    }

    /// <summary>
    /// Never reports an ad; the plug-in answers whether a rewarded video can be shown.
    /// </summary>
    public bool isRewardedVideoAvailable() { return false; }
    public void showRewardedVideo() { }
}
