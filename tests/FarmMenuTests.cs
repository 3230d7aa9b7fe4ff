/*
 * Drives the farm menu scene. The tests cover which buttons the tutorials enable and in what
 * order, the options panel with its sound toggles, leaderboard, links and help pages, the food and
 * fireroot ads, and saving play time. Each test calls StartGame, with an optional action that
 * edits the starting data. It then clicks named objects and reads texts, DataManager fields and
 * the printed log.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FarmMenuTests : Play
{
    /// <summary>
    /// Reads Button.enabled, the component switch, so a button counts as disabled only when its
    /// component is off.
    /// </summary>
    static bool Enabled(string button) { return Find(button).GetComponent<Button>().enabled; }

    [Fact]
    public void ANewGameOffersOnlyTheRift()
    {
        StartGame();
        Assert.True(Find("RiftTutorial").activeSelf);
        Assert.True(Enabled("RiftButton"));
        Assert.False(Enabled("StorageButton") || Enabled("ShopButton") || Enabled("FirerootButton"));
        // The click is sent through Program.Command instead of Click, so a press on the disabled
        // button must still leave the panel closed.
        Program.Command("click StorageButton");
        Assert.Null(Find("StoragePanel"));
    }

    [Fact]
    public void AfterTheStageTutorialTheFarmTutorialLeadsFromStorageToShopToFireRoot()
    {
        StartGame(data => { data.stageTutorialClear = true; data.poroNum[0] = 1; });
        Assert.True(Find("StorageTutorial").activeSelf);
        Click("StorageButton");
        Assert.NotNull(Find("StoragePanel"));
        Click("StorageCloseButton");
        Assert.Null(Find("StoragePanel"));
        Assert.Equal("Let's go to shopkeeper who's sleeping.", TextOf("ShopTutorialText"));
        // Each tutorial step turns off the button just used and turns on the next one. The order
        // is storage, then shop, then fireroot, and all four are on only after fireroot.
        Assert.False(Enabled("StorageButton"));
        Click("ShopButton");
        Click("ShopCloseButton");
        Assert.True(Enabled("FirerootButton") && !Enabled("ShopButton"));
        Click("FirerootButton");
        Click("FirerootCloseButton");
        Assert.True(DataManager.Instance.farmTutorialClear);
        Assert.True(Enabled("RiftButton") && Enabled("StorageButton") && Enabled("ShopButton") && Enabled("FirerootButton"));
        Assert.StartsWith("Poro feels happy", TextOf("RiftTutorialText"));
        // The rift hint must be gone within 3.5 seconds.
        Host.Run(3.5f);
        Assert.Null(Find("RiftTutorial"));
    }

    [Fact]
    public void AfterStageThreeEveryPoroBurrowsAndTheCookieHintShows()
    {
        // Stage 4 lies past stage three, and every tutorial except the cookie one is cleared. One
        // frame lets the poros take their burrow state.
        StartGame(data => { data.currentStage = 4; data.poroNum[0] = 2; data.farmTutorialClear = true; data.poroTutorialClear = true; });
        Host.Frame();
        Assert.All(GameObject.FindGameObjectsWithTag("Poro"), poro => Assert.True(poro.GetComponent<PoroController>().isBurrow));
        // A burrowRatio of 1 means every poro burrows.
        Assert.Equal(1f, Find("FarmManager").GetComponent<FarmManager>().burrowRatio);
        Assert.StartsWith("Poros were hiding", TextOf("PoroCookieTutorialText"));
        Assert.True(DataManager.Instance.poroCookieTutorialClear);
        Host.Run(3.5f);
        Assert.Null(Find("PoroCookieTutorial"));
    }

    [Fact]
    public void AtLevelTenTheSkinHintShows()
    {
        StartGame(data => { data.ahriLevel = 10; data.farmTutorialClear = true; });
        Assert.Equal("You can select skin in the tree house!", TextOf("StorageTutorialText"));
        Assert.True(DataManager.Instance.skinTutorialClear);
    }

    [Fact]
    public void TheOptionsOpenOnTheFarmWithoutPausingAndWithoutGivingUp()
    {
        StartGame();
        Click("OptionButton");
        // Before the stage tutorial is cleared, the option button opens nothing.
        Assert.Null(Find("OptionPanel"));

        StartGame(data => data.stageTutorialClear = true);
        Click("OptionButton");
        Assert.NotNull(Find("OptionPanel"));
        Assert.Null(Find("GiveupButton"));
        // On the farm the panel leaves timeScale at 1 and has no give-up button.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Setting", TextOf("SettingText"));

        Click("BGMButton");
        Assert.True(DataManager.Instance.bgmOff);
        Assert.Equal(0f, SoundManager.Instance.BGMSource.volume);
        Click("SFXButton");
        Assert.True(DataManager.Instance.sfxOff);
        Assert.Equal("off", Find("SFXButton").GetComponent<Image>().sprite.name);
        // Reading the log here takes the earlier lines out of the way, so the exact match below
        // covers only the leaderboard output.
        Printed();
        Click("RankButton");
        Assert.Equal("leaderboard: score 1 to LEADERBOARD_ID_PLACEHOLDER\nleaderboard: shown\n", Printed());
        // SFX is switched back on before the follow buttons, so the click sound shows up between
        // the two opened pages.
        Click("SFXButton");
        Click("FollowButton1");
        Click("FollowButton2");
        Assert.Contains("open: https://www.facebook.com/example-developer\nsound: click\nopen: https://www.facebook.com/example-game-studio/", Printed());

        Click("OptionCloseButton");
        // Half a second after the close click, the panel must be gone.
        Host.Run(0.5f);
        Assert.Null(Find("OptionPanel"));
    }

    [Theory]
    [InlineData("en_US.UTF-8", "Objective", "Hex-Tech Portal")]
    [InlineData("ko_KR.UTF-8", "목표", "마법 공학 포탈")]
    [InlineData("zh_CN.UTF-8", "擊敗", "海克斯科技傳送門")]
    public void HelpPagesStepAndWrapBothWays(string lang, string first, string last)
    {
        // LANG is set before StartGame so that the game starts in that language.
        System.Environment.SetEnvironmentVariable("LANG", lang);
        StartGame(data => data.stageTutorialClear = true);
        Click("OptionButton");
        Click("HelpButton");
        Assert.Equal(first, TextOf("HelpTitle"));
        // Going back from the first page wraps to the last page, help6, and going forward from
        // there wraps to the first.
        Click("HelpPrevButton");
        Assert.Equal(last, TextOf("HelpTitle"));
        Assert.Equal("help6", Find("HelpImage").GetComponent<Image>().sprite.name);
        Click("HelpNextButton");
        Assert.Equal(first, TextOf("HelpTitle"));
        Click("HelpNextButton");
        Click("HelpNextButton");
        // Two more steps reach a page whose explanation contains 100%.
        Assert.Contains("100%", TextOf("HelpExplanation"));
        Click("HelpCloseButton");
        Assert.Null(Find("HelpPanel"));
    }

    [Fact]
    public void TheFarmAdsRefillTheCookiesAndPayThePorosGold()
    {
        StartGame(data => { data.poroNum[0] = 3; data.foodLeftTime = 25f; data.stageTutorialClear = data.farmTutorialClear = true; });
        // The food ad clears the 25-second cookie wait and starts a 240-second ad cooldown.
        Click("FoodAdButton");
        Assert.Equal(0f, DataManager.Instance.foodLeftTime);
        Assert.Equal(240f, DataManager.Instance.foodAdsLeftTime, 0);
        // The tap feeds a cookie. A second ad during the cooldown then only plays the error sound,
        // and the new 30-second cookie wait stays.
        Program.Command("tap 0 0");
        Printed();
        Click("FoodAdButton");
        Assert.Contains("sound: error", Printed());
        Assert.Equal(30f, DataManager.Instance.foodLeftTime, 1);
        // Once the 240-second cooldown has run out, the ad works again.
        Host.Run(240f);
        Assert.Equal(0f, DataManager.Instance.foodAdsLeftTime);
        DataManager.Instance.foodLeftTime = 25f;
        Click("FoodAdButton");
        Assert.Equal(0f, DataManager.Instance.foodLeftTime);

        double gold = DataManager.Instance.currentGold;
        Click("FirerootButton");
        Click("FirerootAdButton");
        // The fireroot ad pays 300 gold for each of the 3 poros, and GoldText shows the new total
        // as a whole number.
        Assert.Equal(gold + 3 * 300, DataManager.Instance.currentGold);
        Assert.Equal(DataManager.Instance.currentGold.ToString("0"), TextOf("GoldText"));
    }

    [Fact]
    public void PlayTimeCountsRealSecondsAndQuittingSavesIt()
    {
        StartGame();
        Time.timeScale = 0f;
        Host.Run(5f);
        // With timeScale at 0, 5 seconds of running still count up, to a total of 6.
        Assert.Equal(6, DataManager.Instance.sumOfPlayTime);
        // The quit command returns false. Host.Quit must then write the count into save.json in
        // saveFolder.
        Assert.False(Program.Command("quit"));
        Host.Quit();
        Assert.Contains("\"sumOfPlayTime\":6", File.ReadAllText(Path.Combine(saveFolder, "save.json")));
    }
}
