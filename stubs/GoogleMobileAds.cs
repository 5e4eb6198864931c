// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad service is reached. An ad
// whose unit id is not empty loads; showing one prints a line naming it.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class Reward : EventArgs
    {
    }

    public class BannerView
    {
        readonly string unitId;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            unitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            Console.WriteLine("ad: banner " + unitId + " shown");
        }

        public void Hide()
        {
            Console.WriteLine("ad: banner " + unitId + " hidden");
        }
    }

    // What the full-screen ads share: an ad loads when its unit id is not empty and shows once.
    public class FullScreenAd
    {
        string unitId;
        bool loaded;

        public bool IsLoaded()
        {
            return loaded;
        }

        protected void Load(string adUnitId)
        {
            unitId = adUnitId;
            loaded = !string.IsNullOrEmpty(unitId);
        }

        protected bool Shown(string kind)
        {
            if (!loaded)
                return false;
            loaded = false;
            Console.WriteLine("ad: " + kind + " " + unitId + " shown");
            return true;
        }
    }

    public class InterstitialAd : FullScreenAd
    {
        readonly string unitId;

        public InterstitialAd(string adUnitId)
        {
            unitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Load(unitId);
        }

        public void Show()
        {
            Shown("interstitial");
        }
    }

    // Watching the video to its end rewards the player; then another must be loaded.
    public class RewardBasedVideoAd : FullScreenAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Load(adUnitId);
        }

        public void Show()
        {
            if (Shown("rewarded video"))
                OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
