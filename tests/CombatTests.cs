/*
 * Exercises fights on a stage: ahri's scratch against spawned minions, enemy projectiles against
 * ahri, coin drops and a summoner boss. Each test enters the stage through StagePlay and spawns
 * prefabs from game.spawner. It then advances the clock with Host.Run and checks hp, positions, UI
 * Text objects and the printed sound log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : StagePlay
{
    [Fact]
    public void AhrisScratchHurtsAndKnocksBackAndTheBackingOffEnemyRetreats()
    {
        EnterStage();
        RangeEnemy minion = Spawn<RangeEnemy>(game.spawner.minion[2], 1.2f);
        float x = minion.transform.position.x;
        Host.Run(1f);
        // The minion starts at 50 hp, and one scratch of 30 leaves 20, checked to three decimals.
        Assert.Equal(50 - 30, minion.hp, 3);
        Assert.Contains("sound: ahriBasicAttack", Printed());
        Assert.Contains(Object.FindObjectsOfType<Text>(), text => text.text == "30");
        // The knockback must carry the minion more than one unit to the right of where it stood.
        Assert.True(minion.transform.position.x > x + 1f);

        RangeEnemy twitch = Spawn<RangeEnemy>(game.spawner.championBoss[4], 2.5f);
        Host.Run(1.6f);
        // A set flipX on the sprite is the sign that the boss has turned around.
        Assert.True(twitch.GetComponent<SpriteRenderer>().flipX);
        Host.Run(3f);
        // The boss is placed 10 units to the right of ahri, and the check only needs its x to drop
        // within half a second.
        twitch.transform.position = game.ahri.transform.position + Vector3.right * 10f;
        x = twitch.transform.position.x;
        Host.Run(0.5f);
        Assert.True(twitch.transform.position.x < x);
    }

    [Fact]
    public void ProjectilesHurtKnockBackAndSlowAhriButNotDuringSpiritRush()
    {
        EnterStage();
        AhriController ahri = game.ahriController;
        ProjectileController slow = Spawn<ProjectileController>(game.spawner.championBoss[4].GetComponent<RangeEnemy>().projectileGB.gameObject, 1f);
        slow.attackDamage = 50;
        slow.knockPower = 3;
        slow.moveSpeed = 4;
        Host.Run(0.3f);
        // Ahri starts at 200 hp, and the 50-damage hit counts if she loses anywhere from 35 to 65.
        Assert.InRange(game.currentHp, 200 - 65, 200 - 35);
        Assert.True(ahri.GetComponent<Rigidbody2D>().velocity.x < 0f);
        // The slow sets moveSpeed to 0.4, and 2 seconds later it must be back to 1.
        Assert.Equal(0.4f, ahri.moveSpeed);
        Assert.Contains("sound: projectileDamaged", Printed());
        Assert.Null(Find("SlowProjectile(Clone)"));
        Host.Run(2f);
        Assert.Equal(1f, ahri.moveSpeed);

        double hp = game.currentHp;
        // While isR is set, a 50-damage shot must leave currentHp exactly as it was and must still
        // be destroyed.
        Click("RButton");
        Assert.True(game.isR);
        ProjectileController shot = Spawn<ProjectileController>(game.spawner.minion[0].GetComponent<RangeEnemy>().projectileGB.gameObject, 1.5f);
        shot.attackDamage = 50;
        shot.moveSpeed = 4;
        Host.Run(0.3f);
        Assert.Equal(hp, game.currentHp);
        Assert.Null(Find("Projectile(Clone)"));
    }

    [Fact]
    public void ABeatenEnemyDropsACoinThatAhriCollects()
    {
        EnterStage();
        Enemy minion = Spawn<Enemy>(game.spawner.minion[0], 2.5f);
        minion.TakeDamage(1e9, false);
        Host.Frame();
        // Unity's overloaded == makes a destroyed object equal null, so this uses == rather than
        // Assert.Null. The frame before lets the destroy finish.
        Assert.True(minion == null);
        Assert.Equal(10, game.sumOfStageGold);
        GameObject coin = Find("Coin(Clone)");
        Assert.NotNull(coin);
        Host.Run(4f);
        Assert.False(coin.activeSelf);
    }

    [Fact]
    public void TheSummonerRaisesMinionsOutOfTheGround()
    {
        // Stage 15 starts with the tutorial cleared. After three beaten waves, 4 seconds and one
        // more cleared wave, exactly one enemy is the ChampionBoss2 clone.
        EnterStage(data => { data.currentStage = 15; data.stageTutorialClear = true; });
        for (int wave = 0; wave < 3; wave++) BeatWave();
        Host.Run(4f);
        BeatAll();
        Host.Run(0.25f);
        Assert.Single(Enemies(), enemy => enemy.name == "ChampionBoss2(Clone)");
        Host.Run(0.3f);
        Enemy[] raised = Enemies().Where(enemy => enemy.name.StartsWith("Minion")).ToArray();
        Assert.Equal(3, raised.Length);
        Assert.Contains("sound: kasus_spawn", Printed());
        // At least one raised minion is still below full height, and 0.6 seconds later every one
        // stands above 0.95.
        Assert.Contains(raised, minion => minion.transform.localScale.y < 1f);
        Host.Run(0.6f);
        Assert.All(raised, minion => Assert.True(minion.transform.localScale.y > 0.95f));
    }
}
