/*
 * Covers the portal: when it appears on a stage, how a tap on it calls a support, and the damage
 * each support skill deals. Targets are bosses placed ahead of Ahri that cannot move or shoot and
 * hold 10000 health, so every loss comes from the skill under test.
 */
using UnityEngine;
using Xunit;

public class PortalTests : StagePlay
{
    Enemy Target(float ahead)
    {
        // A range and speed of 0 keep the target in place and silent, and 10000 health keeps it
        // alive through every hit.
        RangeEnemy target = Spawn<RangeEnemy>(game.spawner.championBoss[0], ahead);
        target.hp = 10000;
        target.range = 0f;
        target.moveSpeed = 0f;
        return target;
    }

    [Fact]
    public void APortalComesNowAndThenAfterStageOneAndGoesWhenItsAnimationEnds()
    {
        EnterStage(data => data.currentStage = 2);
        // A probability of 1 makes the portal come at its first chance instead of by the roll.
        game.portalSpawnProbability = 1f;
        Host.Run(6.1f);
        GameObject portal = Find("Portal(Clone)");
        Assert.Equal("Main Camera", portal.transform.parent.name);
        Assert.Contains("sound: portal_gate", Printed());
        Host.Run(4.1f);
        // Comparing with null uses Unity's equality, which is true for a destroyed object.
        Assert.True(portal == null);

        game.TakeDamage(1e6);
        Host.Run(6.1f);
        Assert.Null(Find("Portal(Clone)"));

        // A second EnterStage restarts the world, so stage 1 is checked apart from the death
        // above.
        EnterStage(data => data.currentStage = 1);
        game.portalSpawnProbability = 1f;
        Host.Run(6.1f);
        Assert.Null(Find("Portal(Clone)"));
    }

    [Fact]
    public void ATapOnThePortalCallsASupport()
    {
        EnterStage(data => data.currentStage = 2);
        game.portalSpawnProbability = 1f;
        Host.Run(6.1f);
        Vector3 at = Find("Portal(Clone)").transform.position;
        Printed();
        // The tap uses the portal's world coordinates; Printed was cleared just before, so only
        // the tap's sounds are matched.
        Program.Command("tap " + at.x + " " + at.y);
        Assert.Null(Find("Portal(Clone)"));
        Assert.Matches("sound: portal_(ezreal|malphite|ziggs|venshi)|sound: minionShoot", Printed());
    }

    [Fact]
    public void TheShotsFromBehindHurtByAttackDamageAndThePortalCards()
    {
        EnterStage();
        ExpManager.Instance.magicPortal0 = 1f;
        Enemy target = Target(5f);
        game.SpawnPortalSkill(0);
        Assert.Contains("sound: portal_ezreal", Printed());
        Host.Run(1.7f);
        // 30 times 1.5 times 2 means 90 health lost.
        Assert.Equal(10000 - 30 * 1.5 * 2, target.hp, 3);
        game.SpawnPortalSkill(4);
        Host.Run(1.7f);
        // Skill 4 takes another 30 times 3, which is 90 more, so 180 in all.
        Assert.Equal(10000 - 90 - 30 * 3, target.hp, 3);
    }

    [Fact]
    public void TheFallingShotsHurtByAbilityPowerAndTheFireBombPassesThrough()
    {
        EnterStage();
        Enemy target = Target(7f);
        game.SpawnPortalSkill(1);
        Host.Run(2.5f);
        // 4 times 40 times 2 means 320 health lost.
        Assert.Equal(10000 - 4 * 40 * 2, target.hp, 3);
        Assert.NotNull(Find("Explosion0(Clone)"));

        target.hp = 10000;
        // The target is moved under the spawn point of the falling shots so the bomb lands on it.
        target.transform.position = new Vector3(game.downDirSpawnPos.position.x, 0f, 0f);
        game.SpawnPortalSkill(3);
        Assert.Contains("sound: portal_ziggs", Printed());
        Host.Run(1.1f);
        // The bomb has already dealt 120 while it still exists, and it explodes half a second
        // later.
        Assert.Equal(10000 - 40 * 3, target.hp, 3);
        Assert.NotNull(Find("PortalBomb(Clone)"));
        Host.Run(0.5f);
        Assert.NotNull(Find("Explosion1(Clone)"));
    }

    [Fact]
    public void TheVenshiKeepsAhriUnhurtForItsTime()
    {
        EnterStage(data => data.cardLevel[16] = 4);
        game.SpawnPortalSkill(2);
        Assert.NotNull(Find("Venshi"));
        game.TakeDamage(1e6);
        Assert.Equal(200, game.currentHp);
        // With card 16 at level 4, invincibility still holds at 6.9 seconds and is gone by 7.1.
        Host.Run(6.9f);
        Assert.True(game.invincible);
        Host.Run(0.2f);
        Assert.False(game.invincible);
        Assert.Null(Find("Venshi"));
    }
}
