/*
 * Drives AdsManager.ShowRewardAds and checks the cookie timers in DataManager. The static flags
 * Advertisement.result, Advertisement.ready and RewardBasedVideoAd.failToLoad are set to choose
 * which ad path runs. Each test builds an empty scene with Arena and reads the printed log with
 * Printed.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsManagerTests : Play
{
    [Fact]
    public void ASkippedUnityAdPaysNothing()
    {
        Arena(() => { });
        DataManager.Instance.foodLeftTime = 20f;
        // A skipped ad must leave both the 20-second cookie wait and the ad cooldown untouched,
        // and must not play the success sound.
        Advertisement.result = ShowResult.Skipped;
        AdsManager.Instance.ShowRewardAds(0);
        Assert.Equal(20f, DataManager.Instance.foodLeftTime);
        Assert.Equal(0f, DataManager.Instance.foodAdsLeftTime);
        Assert.DoesNotContain("sound: success", Printed());
    }

    [Fact]
    public void WithoutAUnityAdTheLoadedAdMobVideoPaysAfterARealTimeWait()
    {
        Arena(() => { });
        DataManager.Instance.foodLeftTime = 20f;
        Advertisement.ready = false;
        // The time scale is zero, so the payout after Host.Run(0.2f) shows the wait is counted in
        // real time.
        Time.timeScale = 0f;
        AdsManager.Instance.ShowRewardAds(0);
        Assert.Contains("ad: rewarded video", Printed());
        Assert.Equal(20f, DataManager.Instance.foodLeftTime);
        Host.Run(0.2f);
        Assert.Equal(0f, DataManager.Instance.foodLeftTime);
        Assert.Equal(240f, DataManager.Instance.foodAdsLeftTime);
    }

    [Fact]
    public void WithNeitherAdTheErrorSoundPlays()
    {
        // This flag is set before Arena so the AdMob video already fails while the scene starts,
        // and that is when the first error sound plays.
        RewardBasedVideoAd.failToLoad = true;
        Arena(() => { });
        Assert.Contains("sound: error", Printed());
        Advertisement.ready = false;
        AdsManager.Instance.ShowRewardAds(0);
        Assert.Contains("sound: error", Printed());
        Assert.Equal(0f, DataManager.Instance.foodAdsLeftTime);
    }
}
