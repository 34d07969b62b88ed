// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), which no registry serves here:
// called members only. Every ad loads at once; a banner shows and hides as asked; an interstitial
// shows, then closes. The host taps a banner on show through Click.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public readonly int Width, Height;
        AdSize(int width, int height) { Width = width; Height = height; }
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public override string ToString() { return Width + "x" + Height; }
    }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        /// <summary>The banners not yet destroyed.</summary>
        public static readonly List<BannerView> views = new List<BannerView>();

        public event EventHandler<EventArgs> OnAdLeavingApplication;
        public readonly AdSize size;
        public readonly string place;
        public bool shown { get; private set; }
        readonly string adUnitId;
        bool loaded;

        public BannerView(string adUnitId, AdSize size, AdPosition position) : this(adUnitId, size, position.ToString()) { }
        public BannerView(string adUnitId, AdSize size, int x, int y) : this(adUnitId, size, "(" + x + ", " + y + ")") { }

        BannerView(string adUnitId, AdSize size, string place)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.place = place;
            views.Add(this);
        }

        /// <summary>
        /// Loads at once and raises no event; the plug-in loads in the background and reports
        /// through its load events, failure included.
        /// </summary>
        public void LoadAd(AdRequest request) { loaded = true; }

        public void Show()
        {
            if (shown || !loaded) return;
            shown = true;
            Console.WriteLine("[AdMob] " + size + " ad " + adUnitId + " shown at " + place);
        }

        public void Hide()
        {
            if (!shown) return;
            shown = false;
            Console.WriteLine("[AdMob] " + size + " ad at " + place + " hidden");
        }

        public void Destroy()
        {
            Hide();
            views.Remove(this);
        }

        /// <summary>The player taps the ad, which opens the advertiser's page.</summary>
        public void Click()
        {
            Console.WriteLine("[AdMob] " + size + " ad at " + place + " tapped");
            OnAdLeavingApplication?.Invoke(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("[AdMob] interstitial " + adUnitId + " loaded");
        }

        public bool IsLoaded() { return loaded; }

        /// <summary>
        /// Shows even when nothing is loaded and raises OnAdClosed at once; the plug-in's ad stays
        /// up until the player closes it.
        /// </summary>
        public void Show()
        {
            Console.WriteLine("[AdMob] interstitial " + adUnitId + " shown, then closed");
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { loaded = false; }
    }
}
