/*
 * Keeps one ads object alive across scene loads that shows AdMob interstitials and rewarded videos
 * from Unity Ads or AdMob, and then grants in-game rewards. Start initializes AdMob, hooks the
 * rewarded-video events and preloads both ad kinds; closing either kind loads the next one.
 * ShowRewardAds stores the wanted reward in rewardNum, then tries Unity Ads first and AdMob
 * second, and plays the error sound if neither is ready. Either path ends in SendReward, which
 * reads rewardNum to pick the effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

using UnityEngine.SceneManagement;
public class AdsManager : MonoBehaviour
{
    // SIMPLE SINGLETON
    public float foodAdsCooltime = 240f;
    /// <summary>
    /// Set by ShowRewardAds and read only when the ad finishes, so a later call before that changes
    /// which reward is given.
    /// </summary>
    private int rewardNum;
    private static AdsManager instance;
    public static AdsManager Instance
    {
        get
        {
            return instance;
        }
    }

    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    private void Awake()
    {
        // The first copy survives scene loads; any later copy destroys its own object, so Instance
        // keeps pointing at the first.
        if (instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
        else
        {
            DestroyObject(this.gameObject);
        }
    }
    void Start()
    {
        MobileAds.Initialize("ADMOB_APP_ID_PLACEHOLDER");
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        this.CreateAndLoadRewardedAd();

        interstitial = new InterstitialAd("ADMOB_INTERSTITIAL_UNIT_ID_PLACEHOLDER");
        interstitial.OnAdClosed += EventAdClose;
        AdRequest.Builder builder = new AdRequest.Builder();
        AdRequest request = builder.Build();
        interstitial.LoadAd(request);

    }
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        this.CreateAndLoadRewardedAd();
    }
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        SoundManager.Instance.ErrorSound();
    }
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // The reward is sent a tenth of a second later in unscaled time, so a zero timeScale does
        // not hold it back.
        StartCoroutine(SendRewardCor());
    }
    public void CreateAndLoadRewardedAd()
    {
        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, "ADMOB_REWARDED_UNIT_ID_PLACEHOLDER");

    }
    private IEnumerator SendRewardCor()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        SendReward();
    }
    public void EventAdClose(object sender, System.EventArgs args)
    {
        AdRequest.Builder builder = new AdRequest.Builder();
        AdRequest request = builder.Build();
        // An interstitial shows only once, so a fresh one is made and loaded after each close for
        // the next ShowAdmobFullBanner.
        interstitial.Destroy();
        interstitial = new InterstitialAd("ADMOB_INTERSTITIAL_UNIT_ID_PLACEHOLDER");
        interstitial.OnAdClosed += EventAdClose;
        interstitial.LoadAd(request);
    }

    public void ShowAdmobFullBanner()
    {
        interstitial.Show();
    }
    public void ShowRewardAds(int adsNum)
    {
        rewardNum = adsNum;
        UnityAdsReward();
    }

    private void UnityAdsReward()
    {

        // Unity Ads is tried first, and the AdMob rewarded video is only used as a fallback.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions { resultCallback = ResultUnity };
            Advertisement.Show("rewardedVideo", options);
        }
        else if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        else
        {
            SoundManager.Instance.ErrorSound();
        }
    }
    /// <summary>
    /// Only a Finished view grants the reward; a skipped or failed view gives nothing.
    /// </summary>
    private void ResultUnity(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                SendReward();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }
    private void SendReward()
    {
        SoundManager.Instance.SuccessSound();
        // 0 clears the food timer, 1 and 2 message objects found by name, 3 calls GameManager
        // directly, and any other value gives only the sound.
        if (rewardNum == 0)
        {
            DataManager.Instance.foodLeftTime = 0;
            // With the default 240, a foodAdsLeftTime of 10 becomes 250.
            DataManager.Instance.foodAdsLeftTime += foodAdsCooltime;
        }
        else if (rewardNum == 1)
        {
            // If the named object is missing from the current scene, the reward is silently
            // skipped.
            if (GameObject.Find("FarmManager") != null)
            {
                GameObject.Find("FarmManager").SendMessage("SuccessAdsToAchievePoroGold");
            }
        }
        else if (rewardNum == 2)
        {
            if (GameObject.Find("GameManager") != null)
            {
                GameObject.Find("GameManager").SendMessage("SuccessToShuffleByAds");
            }
        }
        else if (rewardNum == 3)
        {
            if (GameObject.Find("GameManager") != null)
            {
                GameObject.Find("GameManager").GetComponent<GameManager>().SuccessAdsAndBonusReward();
            }
        }
    }
}
