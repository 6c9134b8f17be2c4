/*
 * Wraps the Google Mobile Ads banner, interstitial and rewarded video in one instance that
 * persists across scenes. Start must run first: it sets up the SDK and reward handlers, then
 * preloads an interstitial and a rewarded video. Each time one of those ads closes, a replacement
 * is requested. Callers poll the public rewardInShow and rewardGet flags while a rewarded video
 * plays.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour
{

    public static AdsManager instance;

    [Header("Unit ID")]
    public string appID;
	public string bannerID;
    public string interstitialID;
    public string rewardID;

	public bool rewardGet = false;
	public bool rewardInShow = false;
	[Header("Banner")]
	public AdSize bannerSize = AdSize.SmartBanner;
	public AdPosition bannerPosition = AdPosition.Bottom;

	BannerView bannerView;

	InterstitialAd interstitialView;

	RewardBasedVideoAd rewardView;
	void Start ()
	{
		// The first instance becomes the singleton. Any later copy destroys its own object, so the
		// reward handlers are attached only once.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
            Initialize();
		} else {
			Destroy (gameObject);
		}

	}

	public void Initialize()
    {
        MobileAds.Initialize(appID);
        rewardView = RewardBasedVideoAd.Instance;
        rewardView.OnAdRewarded += HandleAdRewards;
        rewardView.OnAdClosed += HandleAdRewardClose;

        RequestInterstitial();
        RequestReward();

    }
    #region BANNER

    public void RequestBanner()
    {
		// The old banner is hidden and destroyed before it is replaced, so repeated calls leave
		// one banner.
		if(bannerView != null)
		{
			bannerView.Hide ();
			bannerView.Destroy();
		}
        bannerView = new BannerView(bannerID, bannerSize, bannerPosition);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.Show();


    }
	public void HideBanner()
    {
		if(bannerView != null)
			bannerView.Hide ();
    }

     #endregion

    #region Interstitial

    public void RequestInterstitial()
    {
		if(interstitialView != null)
			interstitialView.Destroy();

        interstitialView = new InterstitialAd(interstitialID);

        // The close handler requests the next interstitial as soon as this one is dismissed.
        interstitialView.OnAdClosed += HandleAdInterstitialClose;
        AdRequest request = new AdRequest.Builder().Build();
        interstitialView.LoadAd(request);
    }

    public bool isInterstitialReady
    {
        get
        {
            return interstitialView.IsLoaded();
        }
    }

    public void ShowInterstitial()
    {
        if (interstitialView.IsLoaded())
        {
            interstitialView.Show();
        }
        
    }

    public void HandleAdInterstitialClose(object sender, System.EventArgs args)
    {
        RequestInterstitial();
    }
    #endregion

    #region Reward

    public void RequestReward()
    {
        AdRequest request = new AdRequest.Builder().Build();

		rewardView.LoadAd(request, rewardID);
    }

    public void HandleAdRewards(object sender, Reward args)
    {
		rewardGet = true;
    }

	public void HandleAdRewardClose(object sender, System.EventArgs args)
	{
		rewardInShow = false;
        RequestReward();
	}

    public bool isRewardReady
    {
        get
        {
            return rewardView.IsLoaded();
        }
    }

    /// <summary>
    /// Both flags are set before Show, so a poller sees rewardInShow until the close event and
    /// rewardGet for this viewing only. If no video is loaded, the method returns false and leaves
    /// the flags unchanged.
    /// </summary>
    public bool ShowReward()
    {
        if (rewardView.IsLoaded())
        {
			rewardGet = false;
			rewardInShow = true;
            rewardView.Show();
            return true;
        }
        return false;
    }
    #endregion
}
