/*
 * Checks that a save written by SaveAndLoad.SaveData is read back on the next start, that a
 * missing save starts a new game, and that the texts follow the LANG variable.
 */
using UnityEngine;
using System;
using Xunit;

public class SaveAndLoadTests : Play
{
    [Fact]
    public void SavedValuesAreReadBackByAFreshStart()
    {
        StartGame();
        DataManager.Instance.currentStage = 7;
        DataManager.Instance.currentGold = 1234.5;
        DataManager.Instance.cardLevel[3] = 2;
        DataManager.Instance.possessSkin[5] = true;
        DataManager.Instance.bgmOff = true;
        SaveAndLoad.Instance.SaveData();

        // Clearing the output here means the later farmBGM check sees only the restart.
        Printed();
        StartGame();
        Assert.Equal(7, DataManager.Instance.currentStage);
        Assert.Equal(1234.5, DataManager.Instance.currentGold);
        Assert.Equal(2, DataManager.Instance.cardLevel[3]);
        Assert.True(DataManager.Instance.possessSkin[5]);
        Assert.Equal(0.1f, ExpManager.Instance.multipleAP, 4);
        // The 1234.5 gold shows rounded to 1235.
        Assert.Equal("1235", TextOf("GoldText"));
        // Because bgmOff was saved as true, the farm music does not play.
        Assert.DoesNotContain("farmBGM", Printed());
    }

    [Fact]
    public void WithoutASaveFileANewGameStarts()
    {
        StartGame();
        DataManager data = DataManager.Instance;
        Assert.Equal(1, data.currentStage);
        Assert.Equal(1, data.ahriLevel);
        Assert.True(data.possessSkin[0]);
        Assert.False(data.possessSkin[1]);
        Assert.Equal(0, data.poroNum[0]);
        Assert.Contains("sound: farmBGM", Printed());
    }

    [Theory]
    [InlineData("ko_KR.UTF-8", 1, "협곡으로 납치된 포로들을 구출해주세요!")]
    [InlineData("zh_TW.UTF-8", 2, "拯救被綁架在裂谷的普羅!")]
    [InlineData("fr_FR.UTF-8", 0, "Save the Poro kidnapped in the rift!")]
    public void TheTextsFollowTheSystemLanguage(string lang, int languageNum, string riftHint)
    {
        // LANG must be set before StartGame because the language is chosen at start; a language
        // the game does not support, such as fr_FR, gives 0.
        Environment.SetEnvironmentVariable("LANG", lang);
        StartGame();
        Assert.Equal(languageNum, SaveAndLoad.languageNum);
        Assert.Equal(riftHint, TextOf("RiftTutorialText"));
    }
}
