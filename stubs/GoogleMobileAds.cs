/*
 * Stand-in for the mobile ad service's client (GoogleMobileAds): the types that AdValues and
 * src/GoogleMobileAds use and src lacks. Nothing is fetched; each load and show is printed, and a
 * shown interstitial is closed at once.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        string adUnitId;
        AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) { Console.WriteLine("Banner " + adUnitId + " loaded at " + position); }
    }

    public class InterstitialAd
    {
        string adUnitId;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { Console.WriteLine("Interstitial " + adUnitId + " loaded"); }

        public void Show()
        {
            Console.WriteLine("Interstitial " + adUnitId + " shown");
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }

        public void Destroy() { OnAdClosed = null; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
