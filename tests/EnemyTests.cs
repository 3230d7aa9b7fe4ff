/*
 * Checks Enemy.TakeDamage and enemy scaling. This covers critical hits, the gold and exp a death
 * pays with the ExpManager bonuses, the wave counter and health that grows with the stage.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : StagePlay
{
    [Fact]
    public void ACriticalScratchCostsTwicePlusTheCriticalBonus()
    {
        EnterStage();
        ExpManager.Instance.criticalProbability = 1f;
        ExpManager.Instance.criticalAdditionalDamage = 0.5f;
        Enemy enemy = Spawn<Enemy>(game.spawner.minion[0], 5f);
        enemy.hp = 1000;
        enemy.TakeDamage(30, true);
        // With criticalProbability at 1 every hit is critical: 30 × (2 + 0.5) = 75, so 1000 − 75 =
        // 925, and the damage text reads 75.
        Assert.Equal(925, enemy.hp, 3);
        Assert.Contains("sound: ahriCriticalAttack", Printed());
        Assert.Contains(Object.FindObjectsOfType<UnityEngine.UI.Text>(), text => text.text == "75");

        enemy.TakeDamage(30, false);
        Assert.Equal(895, enemy.hp, 3);
        // A plain hit takes exactly 30 off and plays no attack sound.
        Assert.DoesNotContain("sound: ahri", Printed());
        Assert.Contains(Object.FindObjectsOfType<UnityEngine.UI.Text>(), text => text.text == "30");
    }

    [Fact]
    public void ADeathPaysGoldAndExperienceOnceAndEndsTheWave()
    {
        EnterStage();
        ExpManager.Instance.increaseEnemyGold = 0.5f;
        ExpManager.Instance.increaseExp = 0.1f;
        Host.Run(4f);
        Enemy[] wave = Enemies();
        Assert.Equal(3, wave.Length);
        double gold = 0, exp = 0;
        foreach (Enemy enemy in wave)
        {
            // Each bonus is a fraction added to the base amount: a gold bonus of 0.5 pays gold ×
            // 1.5, and an exp bonus of 0.1 pays exp × 1.1.
            gold += enemy.gold * 1.5;
            exp += enemy.exp * 1.1;
            enemy.TakeDamage(1e9, false);
            // This second lethal hit lands on an enemy that is already dead and must not pay
            // again.
            enemy.TakeDamage(1e9, false);
        }
        Assert.Equal(gold, game.sumOfStageGold, 3);
        Assert.Equal(exp, game.sumOfStageExp, 3);
        Assert.Contains("sound: minionDead", Printed());
        Assert.NotNull(Find("Coin(Clone)"));
        Assert.Equal(0, game.waveNum);
        // waveNum stays 0 right after the last death and becomes 1 within 0.3 seconds.
        Host.Run(0.3f);
        Assert.Equal(1, game.waveNum);
    }

    [Theory]
    [InlineData(11, 0, 10)]
    [InlineData(11, 20, 0)]
    public void HealthGrowsWithTheStageAndEasesWithDeaths(int stage, int deadCount, int levelStep)
    {
        EnterStage(data => { data.currentStage = stage; data.deadCount = deadCount; });
        Enemy enemy = Spawn<Enemy>(game.spawner.minion[10], 6f);
        // Health is 130 × 1.008^levelStep. Stage 11 with no deaths gives step 10, about 140.78,
        // while 20 deaths bring it back to step 0, exactly 130.
        Assert.Equal(130 * System.Math.Pow(1.008, levelStep), enemy.hp, 2);
    }
}
