/*
 * Tests Ahri's four skill buttons and the cooldown card on a fresh stage, each against targets
 * that stand still with 10000 health. Clicks go through Program.Command, and the printed sound
 * lines show when each part of a skill happens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkillTests : StagePlay
{
    static bool Ready(string button) { return Find(button).GetComponent<Button>().interactable; }

    Enemy Target(float ahead)
    {
        // The target is spawned as an Enemy, but its RangeEnemy part is stopped so it neither
        // moves nor shoots.
        Enemy target = Spawn<Enemy>(game.spawner.championBoss[0], ahead);
        target.hp = 10000;
        target.GetComponent<RangeEnemy>().range = 0f;
        target.GetComponent<RangeEnemy>().moveSpeed = 0f;
        return target;
    }

    [Fact]
    public void TheOrbFliesOutAndBackHurtingWhatItPasses()
    {
        EnterStage();
        Enemy target = Target(3.5f);
        Click("QButton");
        Assert.True(game.Q.activeSelf);
        Assert.False(Ready("QButton"));
        Assert.Contains("sound: ahriQForward", Printed());
        Host.Run(1.2f);
        Assert.Contains("sound: ahriQBack", Printed());
        // Two hits of 40: one on the way out and one on the way back.
        Assert.Equal(10000 - 2 * 40, target.hp, 3);
        Assert.False(game.Q.activeSelf);
        Host.Run(3f);
        Assert.True(Ready("QButton"));
    }

    [Theory]
    [InlineData(0, 3)]
    [InlineData(9, 5)]
    public void FoxfiresFlyAtTheNearestEnemyFiveWithSkinNine(int skin, int foxfires)
    {
        EnterStage(data => { data.currentSkinNum = skin; data.possessSkin[skin] = true; });
        Enemy far = Target(8f);
        // The near target at 5 draws every foxfire, and the far one at 8 takes none.
        Enemy near = Target(5f);
        Click("WButton");
        Host.Run(2f);
        Assert.Equal(10000 - foxfires * 40, near.hp, 3);
        Assert.Equal(10000, far.hp);
        // Each foxfire prints its own sound line, so the line count equals the foxfire count.
        Assert.Equal(foxfires, Printed().Split('\n').Count(line => line.StartsWith("sound: ahriW")));
    }

    [Fact]
    public void CharmHealsAndShieldsForItsTime()
    {
        EnterStage();
        game.currentHp = 100;
        Click("EButton");
        // Half of the 40 ability power heals 20, taking health from 100 to 120.
        Assert.Equal(100 + 40 * 0.5, game.currentHp, 3);
        Assert.Equal("120/200", TextOf("HPText"));
        Assert.NotNull(Find("EShield"));
        Host.Run(2.1f);
        Assert.Null(Find("EShield"));
    }

    [Fact]
    public void SpiritRushDashesWithoutKnockbackForASecond()
    {
        EnterStage();
        Click("RButton");
        Assert.True(game.isR);
        Assert.NotNull(Find("REffect"));
        Rigidbody2D body = game.ahri.GetComponent<Rigidbody2D>();
        float dash = body.velocity.x;
        // A knockback during the dash leaves the dash speed unchanged.
        game.ahriController.Knockback(10f);
        Assert.Equal(dash, body.velocity.x);
        Host.Run(1.1f);
        Assert.False(game.isR);
        Assert.Null(Find("REffect"));
    }

    [Fact]
    public void TheCoolDownCardShortensEverySkillsWait()
    {
        EnterStage(data => data.cardLevel[4] = 5);
        Click("RButton");
        // With card 4 at level 5, the wait for R ends between 8.8 and 9.1 seconds.
        Host.Run(8.8f);
        Assert.False(Ready("RButton"));
        Assert.True(Find("RCoolTime").transform.localScale.y < 0.05f);
        Host.Run(0.3f);
        Assert.True(Ready("RButton"));
    }
}
