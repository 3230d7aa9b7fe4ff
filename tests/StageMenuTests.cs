/*
 * Tests the stage's pause menus and ads: when Escape opens the options, giving up, the exit
 * dialog, shuffling the card pick through a rewarded ad, the fallback when the first ad network is
 * not ready, and reloading the full-screen ad. Ad calls show up as printed ad lines, and the tests
 * switch Advertisement.ready and RewardBasedVideoAd.failToLoad to choose which path runs.
 */
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class StageMenuTests : StagePlay
{
    [Fact]
    public void EscapeOpensTheOptionsAndPausesOnlyDuringPlay()
    {
        EnterStage();
        Program.Command("key escape");
        // Escape does nothing until the stage tutorial is cleared.
        Assert.Null(Find("OptionPanel"));

        EnterStage(data => data.stageTutorialClear = true);
        Program.Command("key escape");
        Assert.Null(Find("OptionPanel"));
        // Even with the tutorial cleared, the options open only after the first 3 seconds.
        Host.Run(3f);
        Program.Command("key escape");
        Assert.NotNull(Find("OptionPanel"));
        Assert.NotNull(Find("GiveupButton"));
        Assert.Equal(0f, Time.timeScale);
        Click("OptionCloseButton");
        Assert.Equal(1f, Time.timeScale);

        game.TakeDamage(1e6);
        // After Ahri's death, Escape is ignored again.
        Host.Run(0.5f);
        Program.Command("key escape");
        Assert.Null(Find("OptionPanel"));
    }

    [Fact]
    public void GivingUpShowsDefeat()
    {
        EnterStage(data => data.stageTutorialClear = true);
        Host.Run(3f);
        Click("OptionButton");
        Click("GiveupButton");
        Assert.Null(Find("OptionPanel"));
        Assert.Equal("Defeat", TextOf("ResultTitle"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TheExitDialogPausesCancelResumesAndExitSavesAndQuits()
    {
        EnterStage();
        Click("ExitButton");
        Assert.NotNull(Find("ExitPanel"));
        Assert.Equal(0f, Time.timeScale);
        Click("CancelButton");
        Assert.Null(Find("ExitPanel"));
        Assert.Equal(1f, Time.timeScale);

        Click("ExitButton");
        // The gold is changed after the dialog opens, so a save file showing 77 proves that
        // ExitGameButton saves before quitting.
        DataManager.Instance.currentGold = 77;
        Click("ExitGameButton");
        Assert.True(Host.QuitRequested);
        Assert.Contains("\"currentGold\":77", File.ReadAllText(Path.Combine(saveFolder, "save.json")));
    }

    // Levels up twice at the defeat, so two picks follow.
    void ReachTheCards()
    {
        game.sumOfStageExp = 700;
        game.TakeDamage(1e6);
        // Eight seconds lets the defeat panel finish counting up before Continue is clicked.
        Host.Run(8f);
        Click("ContinueButton");
        Host.Run(1f);
    }

    [Fact]
    public void ShufflingByAdDealsNewCardsAndHidesTheShuffleForTheStage()
    {
        EnterStage();
        ReachTheCards();
        Assert.Equal(3, System.Array.FindAll(game.normalCards, card => card.activeSelf).Length);
        Printed();
        // The shuffle can be used once per stage: the button is gone after the ad and stays gone
        // at the second pick.
        Click("ShuffleButton");
        Assert.Contains("ad: rewardedVideo", Printed());
        Assert.Null(Find("ShuffleButton"));
        Host.Run(1f);
        Assert.Contains("sound: showCard", Printed());
        Assert.Equal(3, System.Array.FindAll(game.normalCards, card => card.activeSelf).Length);
        Click(System.Array.Find(game.normalCards, card => card.activeSelf).name);
        Host.Run(2f);
        Assert.Equal(3, System.Array.FindAll(game.normalCards, card => card.activeSelf).Length);
        Assert.Null(Find("ShuffleButton"));
    }

    [Fact]
    public void TheBonusAdFallsBackToAdMobAndElseSoundsTheError()
    {
        EnterStage();
        game.sumOfStageGold = 100;
        game.TakeDamage(1e6);
        Host.Run(6f);
        // With Unity Ads not ready, the bonus goes to the AdMob rewarded video.
        Advertisement.ready = false;
        Click("X2Button");
        Assert.Contains("ad: rewarded video", Printed());
        Host.Run(0.2f);
        Assert.NotNull(Find("RewardAnim"));

        // When AdMob also fails to load, the click plays the error sound and no reward runs.
        RewardBasedVideoAd.failToLoad = true;
        EnterStage();
        game.TakeDamage(1e6);
        Host.Run(6f);
        Advertisement.ready = false;
        Printed();
        Click("X2Button");
        Assert.Contains("sound: error", Printed());
        Assert.Null(Find("RewardAnim"));
    }

    [Fact]
    public void TheFullScreenAdLoadsAgainAfterItCloses()
    {
        EnterStage();
        AdsManager.Instance.ShowAdmobFullBanner();
        AdsManager.Instance.ShowAdmobFullBanner();
        // Splitting on the ad line and subtracting one counts how often it was printed; one line
        // per call shows that the ad loaded again after the first one closed.
        Assert.Equal(2, Printed().Split("ad: interstitial").Length - 1);
    }
}
