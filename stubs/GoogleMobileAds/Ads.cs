// Stand-in for the Google Mobile Ads plug-in (no ad network is reached): loading an ad succeeds at
// once, and showing, hiding or destroying one prints a line "[ad] ..." with its ad unit id.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        private readonly string adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded;
#pragma warning disable 0067 // never raised: no network, so no failure, opening, closing or leaving
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore 0067

        /// <summary>
        /// The size and position are ignored here, while the plug-in uses them to size and place
        /// the banner; the constructor taking x and y ignores its size and coordinates too.
        /// </summary>
        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public BannerView(string adUnitId, AdSize size, int x, int y)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            Console.WriteLine("[ad] show " + adUnitId);
        }

        public void Hide()
        {
            Console.WriteLine("[ad] hide " + adUnitId);
        }

        public void Destroy()
        {
            Console.WriteLine("[ad] destroy " + adUnitId);
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            Console.WriteLine("[ad] show interstitial " + adUnitId);
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
