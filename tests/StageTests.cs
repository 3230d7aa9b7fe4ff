/*
 * Tests the stage from its entry: the loading panel between farm and stage, the stats and theme it
 * starts with, the order of the waves and the boss, the tutorial hints, and how many mini
 * champions appear by stage number. Waves are waited for with Host.Run and cleared with
 * StagePlay.BeatAll, and enemies are told apart by their clone names.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StageTests : StagePlay
{
    [Fact]
    public void TheRiftLeadsThroughTheLoadingPanelToTheStageAndItsMusic()
    {
        StartGame();
        Click("RiftButton");
        Assert.NotNull(Find("LoadingTop"));
        Assert.True(LoadingPanelController.isLoading);
        // The loading panel outlasts the scene switch: the stage is active by 3 seconds, but the
        // panel is gone only by 6.
        Host.Run(3f);
        Assert.Equal("stage", SceneManager.GetActiveScene().name);
        string printed = Printed();
        Assert.Contains("sound: enterStage", printed);
        Assert.Contains("sound: stageBGM1", printed);
        Host.Run(3f);
        Assert.Null(Find("LoadingTop"));
        Assert.False(LoadingPanelController.isLoading);
    }

    [Fact]
    public void TheStageStartsWithStatsFromCardsAndSkinAndTheThemeAndLanguage()
    {
        // LANG is set before the start so the Korean texts are loaded.
        System.Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
        EnterStage(data => { data.currentStage = 7; data.cardLevel[0] = 2; data.cardLevel[7] = 4; data.currentSkinNum = 5; data.possessSkin[5] = true; });
        // With the cards and skin set above, the expected stats are 36 attack, 44 ability power
        // and 220 health.
        Assert.Equal(30 * 1.2, game.AD, 3);
        Assert.Equal(40 * 1.1, game.AP, 3);
        Assert.Equal(200 * 1.1, game.HP, 3);
        Assert.Equal(0, game.DP);
        Assert.Equal("220/220", TextOf("HPText"));
        Assert.Equal(1f, Find("HPBar").GetComponent<Image>().fillAmount);
        Assert.Equal("Stage 7", TextOf("StageText"));
        // Stage 7 uses the floor1 theme.
        Assert.Equal("floor1", Find("BG3Floor").GetComponent<SpriteRenderer>().sprite.name);
        Assert.NotNull(Find("AhriSkin5(Clone)"));
        Assert.Equal("나갈꺼야?", game.exitTitleText.text);
        Assert.Equal("공격력\n<size=14>Lv.2<color=#358519> → 3</color></size>", game.cardList[0].titleText.text);
    }

    [Fact]
    public void FourWavesOfTheThemeComeBeforeTheChampionWithItsWarningAndText()
    {
        EnterStage(data => { data.currentStage = 10; data.stageTutorialClear = true; });
        for (int wave = 0; wave < 4; wave++)
        {
            Host.Run(4f);
            Assert.All(Enemies(), enemy => Assert.Matches("^Minion[3-6]\\(Clone\\)$", enemy.name));
            // The map icon steps 70 per wave, going -140, -70, 0 and 70, then 140 at the boss.
            Assert.Equal(-140f + 70f * wave, game.ahriMapIcon.anchoredPosition.x, 0);
            BeatAll();
            Host.Run(0.3f);
        }
        Assert.NotNull(Find("Warning"));
        // After four waves the only enemy is the champion boss, shown with a warning that lasts
        // less than 3 seconds.
        Assert.Equal("ChampionBoss1(Clone)", Enemies().Single().name);
        Assert.Equal("Amumu\n<size=26>Create Venshi</size>", TextOf("BossExplanation"));
        Host.Run(3f);
        Assert.Null(Find("Warning"));
        Assert.Equal(140f, game.ahriMapIcon.anchoredPosition.x, 0);
        // With the tutorial already cleared, no hint appears.
        Assert.Null(Find("SkillTutorial1"));
    }

    [Fact]
    public void UntilTheStageTutorialIsClearedEachWaveShowsItsHint()
    {
        EnterStage();
        for (int wave = 1; wave < 4; wave++)
        {
            BeatWave();
            // Each hint appears 4.5 seconds after its wave ends and is gone 3 seconds later.
            Host.Run(4.5f);
            Assert.NotNull(Find("SkillTutorial" + wave));
            Host.Run(3f);
            Assert.Null(Find("SkillTutorial" + wave));
        }
        BeatWave();
        Assert.NotNull(Find("BossTutorial"));
        Assert.Equal("MinionBoss0(Clone)", Enemies().Single().name);
        // Reaching the boss wave marks the stage tutorial as cleared.
        Assert.True(DataManager.Instance.stageTutorialClear);
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(26, 1)]
    [InlineData(51, 2)]
    [InlineData(101, 4)]
    [InlineData(126, 4)]
    public void MiniChampionsJoinTheWavesFromStage26(int stage, int count)
    {
        EnterStage(data => { data.currentStage = stage; data.stageTutorialClear = true; });
        int seen = 0;
        for (int wave = 0; wave < 4; wave++)
        {
            Host.Run(4f);
            // Mini champions are counted as each wave arrives, so the count is the total over four
            // waves: none at stage 1, one at 26, two at 51, and four at both 101 and 126.
            seen += Enemies().Count(enemy => enemy.name.StartsWith("MiniChampion"));
            BeatAll();
            Host.Run(0.3f);
        }
        Assert.Equal(count, seen);
    }
}
