/*
 * Builds the stage scene around one GameManager that receives nearly every object through its
 * fields: a camera rig with spawn points as children, Ahri with her skins, the portal and its five
 * skills, a tiled background, the floor, the spawner, a pooler, the HUD, result and level-up
 * panels, a tutorial, an exit panel, options and a loading panel. Ahri is built before portalSkill
 * because it returns the Venshi object used as that array's third entry. Spawner and the panel
 * builders fill further GameManager fields.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Stage()
    {
        Transform canvas = Make.Obj("Canvas").transform;
        GameManager game = Make.Obj("GameManager").AddComponent<GameManager>();
        game.arialFont = Arial;
        // One cooldown per skill, in the Q, W, E, R order that Hud uses for the skill buttons.
        game.skillCoolTime = new[] { 4f, 6f, 10f, 12f };

        // The camera rig follows Ahri, who runs right from a third of the screen.
        Transform rig = Make.Obj("CameraRig").AddComponent<CameraRigController>().transform;
        MainCamera(rig, 0f);
        // The spawn points are children of the rig, so their positions are offsets that move with
        // it.
        game.portalSpawnPos = new[] { Make.Obj("PortalSpawn0", rig, 1f, 2f).transform, Make.Obj("PortalSpawn1", rig, 3f, 2.5f).transform, Make.Obj("PortalSpawn2", rig, 5f, 2f).transform };
        game.rightDirSpawnPos = Make.Obj("RightSkillSpawn", rig, -8f, 0f).transform;
        game.downDirSpawnPos = Make.Obj("DownSkillSpawn", rig, 4f, 5f).transform;
        // The swiper sits 12 left of the rig at the tiles' height of -3 and is tagged "Swiper";
        // its box is a trigger.
        game.bgSwipeCollider = Make.Obj("BGSwiper", rig, -12f, -3f);
        game.bgSwipeCollider.tag = "Swiper";
        Make.Box(game.bgSwipeCollider, 0.2f, 1f);

        GameObject venshi = Ahri(game);
        Make.Obj("AhriAttackParticle").AddComponent<ParticleSystem>();
        // Q starts inactive at the scene root, with a 0.6 trigger box.
        game.Q = Make.Obj("Q", null, 0f, 0f, false);
        game.Q.AddComponent<OrbController>();
        Make.Box(game.Q, 0.6f, 0.6f);
        game.portal = Portal();
        game.poro = Make.Prefab("RescuedPoro");
        game.poro.AddComponent<SpriteRenderer>();
        // No gravity and a drag of 2.
        Make.Body(game.poro, 0f, 2f);
        game.poro.AddComponent<GetPoroByBoss>();
        // Each prefab's skillNum equals its index here (0, 1, 3, 4); index 2 is Venshi, which
        // carries no skill script.
        game.portalSkill = new[]
        {
            RightShot("PortalShot", 0, 1.5, 5f),
            DownShot("PortalRainbow", 1, 2),
            venshi,
            DownShot("PortalBomb", 3, 3),
            RightShot("PortalStone", 4, 3, 20f),
        };
        game.explosionEffect = new[] { Effect("Explosion0"), Effect("Explosion1") };
        Background(game);
        // A solid box 100000 wide and 0.5 high at y -1.5, tagged "Floor".
        GameObject floor = Make.Obj("Floor", null, 0f, -1.5f);
        floor.tag = "Floor";
        Make.Box(floor, 100000f, 0.5f, false);

        Spawner(game, rig);

        ObjectPooler pooler = Make.Obj("ObjectPooler").AddComponent<ObjectPooler>();
        pooler.textCanvas = Make.Obj("TextCanvas").transform;
        pooler.coin = Make.Prefab("Coin");
        pooler.coin.AddComponent<SpriteRenderer>();
        // No gravity and a drag of 20.
        Make.Body(pooler.coin, 0f, 20f);
        pooler.coin.AddComponent<GoldController>();
        pooler.foxfire = Make.Prefab("Foxfire");
        pooler.foxfire.AddComponent<FoxfireController>();
        Make.Box(pooler.foxfire, 0.4f, 0.4f);
        // Damage texts show for 0.8 seconds, where the farm's gold texts show for 1.
        pooler.damageText = Make.PooledText("DamageText", 0.8f);

        Hud(game, canvas);
        Result(game, canvas);
        Levelup(game, canvas);

        StageTutorial tutorial = Make.Obj("StageTutorial", canvas).AddComponent<StageTutorial>();
        tutorial.skillTutorial = new[] { Make.Obj("SkillTutorial1", canvas, 0f, 0f, false), Make.Obj("SkillTutorial2", canvas, 0f, 0f, false), Make.Obj("SkillTutorial3", canvas, 0f, 0f, false) };
        tutorial.bossTutorial = Make.Obj("BossTutorial", canvas, 0f, 0f, false);
        game.stageTutorial = tutorial;

        game.exitPanel = Make.Obj("ExitPanel", canvas, 0f, 0f, false);
        Transform exit = game.exitPanel.transform;
        game.exitTitleText = Make.Text("ExitTitle", exit);
        game.exitExplanationText = Make.Text("ExitExplanation", exit);
        game.exitButtonText = Make.Button("ExitGameButton", exit, game.Exit).gameObject.AddComponent<Text>();
        // Cancel first calls ExitGameControl, then hides the exit panel.
        game.cancelButtonText = Make.Button("CancelButton", exit, game.ExitGameControl, () => game.exitPanel.SetActive(false)).gameObject.AddComponent<Text>();

        Options(canvas);
        // The loading panel is made last, after options, on the same canvas.
        game.loadingPanel = LoadingPanel(canvas);
    }

    // Ahri with her effects and skins; returns the venshi that the portal can call.
    static GameObject Ahri(GameManager game)
    {
        // Ahri starts at x -3 at the scene root, tagged "Ahri".
        game.ahri = Make.Obj("Ahri", null, -3f, 0f);
        game.ahri.tag = "Ahri";
        game.ahriController = game.ahri.AddComponent<AhriController>();
        Make.Body(game.ahri, 0f, 6f);
        // The body box and the knockback child's box are both 0.8 by 1 triggers, the Make.Box
        // default.
        game.ahriCollider = Make.Box(game.ahri, 0.8f, 1f);
        GameObject knockback = Make.Obj("KnockbackTrigger", game.ahri.transform);
        knockback.tag = "KnockbackTrigger";
        game.kncokbackCollider = Make.Box(knockback, 0.8f, 1f);
        game.E = Make.Obj("EEffect", game.ahri.transform).AddComponent<ParticleSystem>();
        // The E shield and R effect start inactive; E's particle system starts active.
        game.EShieldGB = Make.Obj("EShield", game.ahri.transform, 0f, 0f, false);
        game.R = Make.Obj("REffect", game.ahri.transform, 0f, 0f, false);

        game.ahri_eyeSprite = new[] { Make.Sprite("eyeNormal"), Make.Sprite("eyeTired"), Make.Sprite("eyeHit1"), Make.Sprite("eyeHit2") };
        // 12 skins, matching the 12 skin entries in Managers and the 12 skin cards in Levelup.
        game.ahriSkin = new GameObject[12];
        game.ahri_deadSkinSprite = new GameManager.AhriDeadSkinSprite[12];
        for (int i = 0; i < game.ahriSkin.Length; i++)
        {
            GameObject skin = Make.Prefab("AhriSkin" + i);
            // Each skin prefab holds Ahri_Anim with an eye renderer child, Ahri_Shadow, and
            // Ahri_Dead with a renderer child named Ahri_Dead_Anim.
            GameObject anim = Make.Obj("Ahri_Anim", skin.transform);
            anim.AddComponent<SpriteRenderer>().sprite = Make.Sprite("ahri" + i);
            anim.AddComponent<Animator>();
            Make.Obj("Ahri_Shadow", skin.transform);
            GameObject dead = Make.Obj("Ahri_Dead", skin.transform);
            Make.Obj("Ahri_Dead_Anim", dead.transform).AddComponent<SpriteRenderer>();
            Make.Obj("eye", anim.transform).AddComponent<SpriteRenderer>();
            game.ahriSkin[i] = skin;
            // Two dead sprites per skin; for skin 3 they are "ahriDead3a" and "ahriDead3b".
            game.ahri_deadSkinSprite[i] = new GameManager.AhriDeadSkinSprite { ahriDeadSprite = new[] { Make.Sprite("ahriDead" + i + "a"), Make.Sprite("ahriDead" + i + "b") } };
        }
        // Venshi is an inactive child of Ahri, so it follows her once enabled.
        return Make.Obj("Venshi", game.ahri.transform, 0f, 0f, false);
    }

    // Tiles of 7.2 that the swiper behind the camera sends 72 ahead.
    static void Background(GameManager game)
    {
        game.floorSpriteR = new SpriteRenderer[10];
        game.skySpriteR = new SpriteRenderer[10];
        for (int i = 0; i < 10; i++)
        {
            // x = -7.2 + 7.2 × i puts tile 0 at -7.2 and tile 9 at 57.6; ten tiles of 7.2 make up
            // the 72 span. Each tile's box is a 7 by 1 trigger.
            GameObject tile = Make.Obj("BG" + i, null, -7.2f + 7.2f * i, -3f);
            tile.AddComponent<BGSwipe>();
            Make.Box(tile, 7f, 1f);
            game.floorSpriteR[i] = Make.Obj("BG" + i + "Floor", tile.transform).AddComponent<SpriteRenderer>();
            // Sky renderers sit 6 above their floor renderer.
            game.skySpriteR[i] = Make.Obj("BG" + i + "Sky", tile.transform, 0f, 6f).AddComponent<SpriteRenderer>();
        }
        // All five bgType fields share one empty array instance.
        game.bgType0 = game.bgType1 = game.bgType2 = game.bgType3 = game.bgType4 = new SpriteRenderer[0];
        game.bgSprite = new GameManager.BGSprite[5];
        // Five floor and sky pairs, from "floor0" and "sky0" to "floor4" and "sky4".
        for (int i = 0; i < 5; i++)
        {
            game.bgSprite[i] = new GameManager.BGSprite { floorSprite = Make.Sprite("floor" + i), skySprite = Make.Sprite("sky" + i) };
        }
    }

    static GameObject Portal()
    {
        GameObject portal = Make.Prefab("Portal");
        // The "Touch" layer puts the portal inside the camera's touch mask, and its box is solid;
        // its 4 second animation ends with "DestroyGameObject".
        portal.layer = LayerMask.NameToLayer("Touch");
        Make.Box(portal, 1.5f, 1.5f, false);
        portal.AddComponent<PortalController>();
        Make.Anim(portal, 4f, "DestroyGameObject");
        return portal;
    }

    static GameObject RightShot(string name, int skillNum, double damageRatio, float knockPower)
    {
        GameObject shot = Make.Prefab(name);
        // No gravity or drag, a 1 by 1 trigger box, and every right shot moves at 600.
        Make.Body(shot, 0f, 0f);
        Make.Box(shot, 1f, 1f);
        RightDirectionSkill skill = shot.AddComponent<RightDirectionSkill>();
        skill.skillNum = skillNum;
        skill.damageRatio = damageRatio;
        skill.knockPower = knockPower;
        skill.moveSpeed = 600f;
        return shot;
    }

    static GameObject DownShot(string name, int skillNum, double damageRatio)
    {
        GameObject shot = Make.Prefab(name);
        // Gravity scale 1, unlike right shots, with a 0.6 trigger box and no move speed.
        Make.Body(shot, 1f, 0f);
        Make.Box(shot, 0.6f, 0.6f);
        DownDirectionSkill skill = shot.AddComponent<DownDirectionSkill>();
        skill.skillNum = skillNum;
        skill.damageRatio = damageRatio;
        return shot;
    }

    static GameObject Effect(string name)
    {
        GameObject effect = Make.Prefab(name);
        effect.AddComponent<ParticleSystem>();
        return effect;
    }
}
