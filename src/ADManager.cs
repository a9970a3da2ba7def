/*
 * Shows the game's ads where MenuManager asks: the bottom smart banner, the top-left and
 * top-right banners, an interstitial and a rewarded video. Each is requested at start, and the
 * interstitial and the video again after each is shown. A video that pays sets
 * MenuManager.coinreward; asking for one while none is ready sets MenuManager.coinrewardfail.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ADManager : MonoBehaviour
{
    public static ADManager Instance;

    [SerializeField] string bannerID, interstitialID, rewardedID;

    BannerView bannerSmart, bannerTopLeft, bannerTopRight;
    InterstitialAd interstitial;
    RewardedAd rewarded;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        bannerSmart = new BannerView(bannerID, AdSize.SmartBanner, AdPosition.Bottom);
        bannerTopLeft = new BannerView(bannerID, AdSize.Banner, AdPosition.TopLeft);
        bannerTopRight = new BannerView(bannerID, AdSize.Banner, AdPosition.TopRight);
        bannerSmart.LoadAd(new AdRequest.Builder().Build());
        bannerTopLeft.LoadAd(new AdRequest.Builder().Build());
        bannerTopRight.LoadAd(new AdRequest.Builder().Build());

        interstitial = new InterstitialAd(interstitialID);
        interstitial.OnAdClosed += (sender, args) => interstitial.LoadAd(new AdRequest.Builder().Build());
        interstitial.LoadAd(new AdRequest.Builder().Build());

        rewarded = new RewardedAd(rewardedID);
        rewarded.OnUserEarnedReward += (sender, args) => MenuManager.coinreward = true;
        rewarded.OnAdClosed += (sender, args) => rewarded.LoadAd(new AdRequest.Builder().Build());
        rewarded.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void GamePlay()
    {
        ShowInterstitial();
    }

    public void Exit()
    {
        ShowInterstitial();
    }

    public void ShowRewarded()
    {
        if (rewarded.IsLoaded())
        {
            rewarded.Show();
        }
        else
        {
            MenuManager.coinrewardfail = true;
            rewarded.LoadAd(new AdRequest.Builder().Build());
        }
    }

    public void ShowBannerSmart()
    {
        bannerSmart.Show();
    }

    public void HideBannerSmart()
    {
        bannerSmart.Hide();
    }

    public void ShowBannerTopLeft()
    {
        bannerTopLeft.Show();
    }

    public void HideBannerTopLeft()
    {
        bannerTopLeft.Hide();
    }

    public void ShowBannerTopRight()
    {
        bannerTopRight.Show();
    }

    public void HideBannerTopRight()
    {
        bannerTopRight.Hide();
    }
}
