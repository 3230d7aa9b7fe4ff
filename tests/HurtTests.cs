/*
 * Checks how GameManager.TakeDamage treats Ahri in a fresh stage: armor and a shield shrink each
 * rolled hit, invincibility blocks it, and a lethal hit ends the stage with Defeat. Each test
 * enters the stage through StagePlay, sets GameManager fields directly, advances time with
 * Host.Run, then reads the printed sounds and the scene objects.
 */
using UnityEngine;
using Xunit;

public class HurtTests : StagePlay
{
    [Fact]
    public void DamageIsRolledLessArmorWithAFloorHalvedByTheShieldAndNoneWhenInvincible()
    {
        EnterStage();
        Vector3 rest = Camera.main.transform.localPosition;
        game.DP = 5;
        game.TakeDamage(20);
        // A hit of 20 against 5 armor may take anywhere from 9 to 21 off the 200 starting health,
        // because the damage is rolled.
        Assert.InRange(200 - game.currentHp, 9, 21);

        game.currentHp = 200;
        game.DP = 100;
        game.TakeDamage(20);
        // Armor of 100 is far above the hit, yet 2 health is still taken; the test treats this as
        // the floor.
        Assert.Equal(198, game.currentHp, 3);
        // Half a second is enough for the camera to settle back at its rest offset after the hit.
        Host.Run(0.5f);
        Assert.Equal(rest, Camera.main.transform.localPosition);

        game.currentHp = 100;
        game.DP = 0;
        // Skill 2 first heals 20 (100 to 120, as in the charm test), so the loss is measured from
        // 120, and the narrower window is the shield's halving.
        game.UseSkill(2);
        game.TakeDamage(20);
        Assert.InRange(120 - game.currentHp, 7, 13);

        game.invincible = true;
        double hp = game.currentHp;
        game.TakeDamage(1e6);
        Assert.Equal(hp, game.currentHp);

        game.invincible = false;
        game.TakeDamage(1e6);
        // Health stops at 0 rather than going negative.
        Assert.Equal(0, game.currentHp);
        Assert.True(game.ahriDie);
        Assert.Equal("0/200", TextOf("HPText"));
    }

    [Fact]
    public void AhrisFaceShowsTheHitThenHerHealth()
    {
        EnterStage();
        SpriteRenderer eye = Find("eye").GetComponent<SpriteRenderer>();
        game.TakeDamage(150);
        Assert.StartsWith("eyeHit", eye.sprite.name);
        // By 1.6 seconds the hit face has ended and the tired face follows from the health that is
        // left.
        Host.Run(1.6f);
        Assert.Equal("eyeTired", eye.sprite.name);
    }

    [Fact]
    public void TheRegenerationCardHealsEachSecond()
    {
        EnterStage(data => data.cardLevel[6] = 2);
        game.currentHp = 100;
        Host.Run(3f);
        Assert.Equal(106, game.currentHp, 3);
    }

    [Fact]
    public void HerDeathStopsTheEnemiesAndShowsDefeatAfterThreeSeconds()
    {
        EnterStage();
        // Three seconds gives the first minions time to spawn, so there is one to watch.
        Host.Run(3f);
        game.TakeDamage(1e6);
        Assert.Contains("sound: ahriDead", Printed());
        Assert.Equal(1, DataManager.Instance.deadCount);
        Assert.NotNull(Find("Ahri_Dead"));
        Assert.Null(Find("Ahri_Anim"));
        Enemy minion = Object.FindObjectsOfType<Enemy>()[0];
        Vector3 at = minion.transform.position;
        Host.Run(2.9f);
        Assert.Equal(at.x, minion.transform.position.x);
        Assert.Null(Find("ResultPanel"));
        Host.Run(0.2f);
        Assert.Equal("Defeat", TextOf("ResultTitle"));
        Assert.Equal(0f, Time.timeScale);
    }
}
