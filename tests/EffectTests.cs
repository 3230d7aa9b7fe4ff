/*
 * Checks stage visuals against the clock: background tiles that leapfrog while the stage runs,
 * confetti that keeps animating while the result screen pauses the game, and damage numbers that
 * hide themselves.
 */
using UnityEngine;
using Xunit;

public class EffectTests : StagePlay
{
    [Fact]
    public void BackgroundTilesJumpAheadUntilTheStageIsWon()
    {
        EnterStage();
        Transform first = Find("BG0").transform;
        Host.Run(2f);
        // BG0 starts at -7.2 and must have jumped exactly 72 ahead after 2 seconds.
        Assert.Equal(-7.2f + 72f, first.position.x, 2);
        for (int i = 0; i < 5; i++) BeatWave();
        Assert.Null(Find("BGSwiper"));
        float[] tiles = new float[10];
        for (int i = 0; i < 10; i++) tiles[i] = Find("BG" + i).transform.position.x;
        Host.Run(5f);
        // Once five waves are beaten, BGSwiper is gone and no tile moves during 5 more seconds.
        for (int i = 0; i < 10; i++) Assert.Equal(tiles[i], Find("BG" + i).transform.position.x);
    }

    [Fact]
    public void ConfettiKeepsPlayingUnderThePausedResult()
    {
        EnterStage();
        game.sumOfStageExp = 300;
        // Damage of 1e6 ends the run with 300 exp earned, and that leads to the result screen.
        game.TakeDamage(1e6);
        Host.Run(8f);
        Click("ContinueButton");
        Assert.Equal(0f, Time.timeScale);
        ParticleSystem confetti = Find("Confetti0").GetComponent<ParticleSystem>();
        Host.Run(2f);
        // The confetti time grows by about 2 while timeScale is 0, so it runs on unscaled time. By
        // about 3.1 seconds the confetti is removed.
        Assert.InRange(confetti.time, 1.9f, 2.1f);
        Host.Run(1.1f);
        Assert.Null(Find("Confetti0"));
    }

    [Fact]
    public void DamageTextsHideAfterTheirAnimation()
    {
        EnterStage();
        game.ShowDamageText(12, new Vector3(1f, 1f, 0f), false);
        GameObject text = Find("DamageText(Clone)");
        Assert.Equal("12", text.GetComponentInChildren<UnityEngine.UI.Text>().text);
        Host.Run(0.9f);
        Assert.False(text.activeSelf);
    }
}
