/*
 * Loads and shows Google Mobile Ads banner, interstitial and rewarded-video ads through a static
 * instance set in Awake. Init stores the unit ids, preloads an interstitial and a rewarded video,
 * and each show or reward starts the next load so another ad can be ready.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using Facebook.Unity;

public class AdmodADS : MonoBehaviour {
    public string fullBaner;
    public string Baner;
    public string BanerVideo;

    BannerView bannerView;
    private InterstitialAd interstitial;

    public RewardBasedVideoAd rewardBasedVideo;
    public static AdmodADS instance;
    public GameObject PannelVideo, ButtonVideo;

    void Awake()
    {
        instance = this;
    }

    public void Init(string bn,string fullbn)
    {
        Baner = bn;
        fullBaner = fullbn;
        RequestInterstitial();
        RequestRewardBasedVideo();
        // Subscribes only after RequestRewardBasedVideo has assigned rewardBasedVideo; with these
        // lines swapped the field would still be null here.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
    }
    void HandleRewardBasedVideoRewarded(object sender, Reward e)
    {
        // A reward only reveals the panel; the next video load starts at once so ShowVideo has one
        // to play.
        PannelVideo.SetActive(true);
        RequestRewardBasedVideo();
    }
    public void ShowBaner()
    {
        // RequestBanner must run first, since bannerView is only created there.
        bannerView.Show();
    }
    public void Hidebaner()
    {
        bannerView.Hide();
    }

    public void ShowFullBaner()
    {
        // Both branches start a new interstitial request, so one that has not loaded yet is
        // replaced by a fresh load.
        if(interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
        else
        {
        RequestInterstitial();
        }

    }

    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd(fullBaner);
        interstitial.LoadAd(CreateAdRequest());
    }
    public void RequestBanner()
    {
        bannerView = new BannerView(Baner, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.LoadAd(CreateAdRequest());
    }
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }

    public void  RequestRewardBasedVideo()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // Uses BanerVideo, which LoadAPIID sets before calling Init; if that download fails, the
        // Inspector value is used.
        rewardBasedVideo.LoadAd(CreateAdRequest(), BanerVideo);
    }
    public void ShowVideo() {
        ButtonVideo.SetActive(false);
        rewardBasedVideo.Show();
    }
}
