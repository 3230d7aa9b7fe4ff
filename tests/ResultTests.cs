/*
 * Checks the result panel after a stage ends and what follows it: the victory sequence, the x2
 * bonus ad, the card pick and its saved effect on the farm, the interstitial count over repeated
 * defeats, and skin offers at level 10. Waves are ended with StagePlay.BeatWave, and time is
 * advanced past each panel's animation before its texts and buttons are read.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ResultTests : StagePlay
{
    static bool Ready(string button) { return Find(button).GetComponent<Button>().interactable; }

    /// <summary>
    /// Scans Card0 to Card24 by name, so the result lists the shown cards in index order.
    /// </summary>
    static string[] ShownCards() { return Enumerable.Range(0, 25).Where(i => Find("Card" + i) != null).Select(i => "Card" + i).ToArray(); }

    [Fact]
    public void AWinSendsThePoroToAhriStopsTheCameraAndCountsUpTheRewards()
    {
        EnterStage();
        // Five ended waves finish the stage with a win.
        for (int i = 0; i < 5; i++) BeatWave();
        Assert.NotNull(Find("RescuedPoro(Clone)"));
        Assert.Contains("sound: stageClear", Printed());
        Assert.True(Find("CameraRig").GetComponent<CameraRigController>().gameEnd);
        float rigX = Find("CameraRig").transform.position.x;
        Host.Run(8f);
        // The rig stays where it stopped for the whole 8 seconds the rewards take.
        Assert.Equal(rigX, Find("CameraRig").transform.position.x);
        Assert.Null(Find("RescuedPoro(Clone)"));
        Assert.Equal("Victory", TextOf("ResultTitle"));
        Assert.Equal("Lv. 2", TextOf("ResultLevel"));
        Assert.Equal(2, DataManager.Instance.ahriLevel);
        Assert.Equal(game.sumOfStageGold.ToString("0"), TextOf("ResultGold"));
        // A fresh save starts with no gold, so the saved gold equals the stage's gold.
        Assert.Equal(game.sumOfStageGold, DataManager.Instance.currentGold);
        Assert.True(Ready("ContinueButton") && Ready("X2Button"));
    }

    [Fact]
    public void TheX2AdPaysTheBonusThroughTheRewardAnimation()
    {
        EnterStage();
        for (int i = 0; i < 5; i++) BeatWave();
        Host.Run(8f);
        // Button text such as +100% is trimmed to 100 and integer-divided to a multiplier of 1.
        int bonus = int.Parse(TextOf("X2Button").Trim('+', '%')) / 100;
        double gold = game.sumOfStageGold;
        Click("X2Button");
        Assert.Null(Find("X2Button"));
        Assert.NotNull(Find("RewardAnim"));
        Assert.False(Ready("ContinueButton"));
        Host.Run(6f);
        Assert.Null(Find("RewardAnim"));
        // With a bonus of 1 the saved gold doubles.
        Assert.Equal(gold * (1 + bonus), DataManager.Instance.currentGold, 3);
        Assert.Equal((gold * (1 + bonus)).ToString("0"), TextOf("ResultGold"));
        Assert.True(Ready("ContinueButton"));
    }

    [Fact]
    public void AfterAWinTheChosenCardIsSavedAndTheFarmHasOneMorePoro()
    {
        EnterStage(data =>
        {
            // Every card is set to its max level except 0, 5 and 7, which leaves exactly those
            // three to offer.
            for (int i = 0; i < 25; i++) data.cardLevel[i] = ExpManager.Instance.cardPro[i].maxLevel;
            data.cardLevel[0] = data.cardLevel[5] = data.cardLevel[7] = 0;
        });
        for (int i = 0; i < 5; i++) BeatWave();
        Host.Run(8f);
        Click("ContinueButton");
        Host.Run(1f);
        Assert.Equal(new[] { "Card0", "Card5", "Card7" }, ShownCards());
        Assert.Equal("Health\n<size=14>Lv.0<color=#358519> → 1</color></size>", TextOf("Card5Title"));
        Printed();
        Click("Card5");
        Assert.Equal(1, DataManager.Instance.cardLevel[5]);
        // One level of card 5 gives a health multiple of 0.05.
        Assert.Equal(0.05f, ExpManager.Instance.multipleHP, 4);
        Host.Run(5f);
        Assert.Equal("farm", SceneManager.GetActiveScene().name);
        Assert.Contains("sound: farmBGM", Printed());
        Assert.Single(GameObject.FindGameObjectsWithTag("Poro"));
        string save = File.ReadAllText(Path.Combine(saveFolder, "save.json"));
        Assert.Contains("\"currentStage\":2", save);
        // The win moved the stage on to 2 and added one to the first poro count.
        Assert.Contains("\"poroNum\":[1]", save);
    }

    [Fact]
    public void EverySecondStageEndShowsTheFullScreenAdAndADefeatReplaysTheStage()
    {
        StartGame();
        // Runs the real farm flow twice; GameManager is looked up again each round because each
        // stage load makes a new one.
        for (int round = 0; round < 2; round++)
        {
            Click("RiftButton");
            Host.Run(4f);
            game = Find("GameManager").GetComponent<GameManager>();
            game.TakeDamage(1e6);
            Host.Run(4f);
            Click("ContinueButton");
            Host.Run(5f);
            Assert.Equal("farm", SceneManager.GetActiveScene().name);
        }
        // Only one of the two stage ends shows the interstitial.
        Assert.Single(Printed().Split('\n'), line => line.StartsWith("ad: interstitial"));
        // A defeat keeps the stage at 1 and gains no poro.
        Assert.Equal(1, DataManager.Instance.currentStage);
        Assert.Equal(0, DataManager.Instance.poroNum[0]);
        Assert.Equal(2, DataManager.Instance.deadCount);
    }

    [Theory]
    [InlineData(2, new[] { "SkinCard3", "SkinCard7" })]
    [InlineData(1, new[] { "SkinCard7" })]
    [InlineData(0, new string[0])]
    public void TheTenthLevelOffersTheSkinsNotYetOwned(int unowned, string[] offered)
    {
        EnterStage(data =>
        {
            data.ahriLevel = 9;
            // Ahri is one experience point short of level 10, and the 10 stage experience set
            // below crosses it at the defeat.
            data.currentExp = ExpManager.Instance.NeedExpAmount(9) - 1;
            for (int i = 0; i < 12; i++) data.possessSkin[i] = true;
            // With unowned at 2, skins 3 and 7 are not owned; at 1, only skin 7; at 0, all twelve
            // are owned.
            data.possessSkin[7] = unowned < 1;
            data.possessSkin[3] = unowned < 2;
        });
        game.sumOfStageExp = 10;
        game.TakeDamage(1e6);
        Host.Run(6f);
        Assert.Equal("Lv. 10", TextOf("ResultLevel"));
        Click("ContinueButton");
        Host.Run(1f);
        string[] skins = Enumerable.Range(0, 12).Where(i => Find("SkinCard" + i) != null).Select(i => "SkinCard" + i).ToArray();
        Assert.Equal(offered, skins);
        // Normal cards and the shuffle button appear only when no skin is left to offer.
        Assert.Equal(unowned == 0 ? 3 : 0, ShownCards().Length);
        Assert.Equal(unowned == 0, Find("ShuffleButton") != null);
        if (unowned > 0)
        {
            Click(offered[0]);
            // Substring(8) drops the SkinCard prefix to leave the skin index.
            Assert.True(DataManager.Instance.possessSkin[int.Parse(offered[0].Substring(8))]);
        }
    }
}
