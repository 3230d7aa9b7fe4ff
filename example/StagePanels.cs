/*
 * Builds the spawner's enemy prefabs and the stage's HUD, result and level-up panels. Every enemy
 * comes from Ranged, which makes an "Enemy"-tagged prefab with a body and trigger box and fills
 * the RangeEnemy fields; Boss then raises drag and sets damage and rewards, so it must follow
 * Ranged. Buttons made in loops capture a copied index, so each one calls GameManager with its own
 * number.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Minions by theme (0-2 ranged, 3-6 melee, 7-9 tanks, 10-13 ranged, 14-17 melee), bosses and
    // mini champions, made from a few enemy templates.
    static void Spawner(GameManager game, Transform rig)
    {
        Spawner spawner = Make.Obj("Spawner").AddComponent<Spawner>();
        // The spawn point is a child of the camera rig, 7 to its right.
        spawner.spawnPos = Make.Obj("SpawnPos", rig, 7f, 0f).transform;
        spawner.waveSpaceTime = 1f;
        game.spawner = spawner;
        // One projectile prefab is shared by the minions, minion bosses, mini champions and
        // champions 0, 1 and 3.
        ProjectileController shot = Projectile("Projectile", 0f);

        spawner.minion = new GameObject[18];
        for (int i = 0; i < spawner.minion.Length; i++)
        {
            // Indexes 0-2 and 10-13 are ranged with range 4, 7-9 are tanks at speed 0.6, and the
            // rest are melee with range 0; melee minions are still RangeEnemy holding the shared
            // projectile.
            bool ranged = i < 3 || (i >= 10 && i < 14);
            bool tank = i >= 7 && i < 10;
            // Stats grow with the index: minion 5 has hp 80, damage 8, gold 15 and exp 17, and
            // minion 17 has hp 200.
            RangeEnemy minion = Ranged<RangeEnemy>("Minion" + i, 30 + 10 * i, ranged ? 4f : 0f, shot, 0.8f);
            minion.attackDamage = 3 + i;
            minion.gold = 10 + i;
            minion.exp = 12 + i;
            minion.moveSpeed = tank ? 0.6f : 1f;
            spawner.minion[i] = minion.gameObject;
        }

        spawner.minionBoss = new GameObject[5];
        spawner.championBoss = new GameObject[5];
        for (int t = 0; t < 5; t++)
        {
            // Minion bosses have hp 150 to 550 in steps of 100, three projectiles and, through
            // Boss, damage 8 to 16, gold 50 and exp 60.
            RangeEnemy boss = Ranged<RangeEnemy>("MinionBoss" + t, 150 + 100 * t, 4f, shot, 1.4f);
            Boss(boss, 8 + 2 * t, 50, 60);
            boss.projectileNum = 3;
            spawner.minionBoss[t] = boss.gameObject;
        }
        for (int t = 0; t < 5; t++)
        {
            Enemy champion;
            if (t == 2)
            {
                // Champion 2 is a summoner with hp 800, no projectile and range 0; it spawns the
                // tank minions 7, 8 and 9, the same prefab objects kept in spawner.minion.
                SummonEnemy summoner = Ranged<SummonEnemy>("ChampionBoss2", 800, 0f, null, 1.6f);
                summoner.spawnEnemy = new[] { spawner.minion[7], spawner.minion[8], spawner.minion[9] };
                summoner.spawnEffect = Effect("SpawnEffect");
                summoner.spawnNumber = 3;
                champion = summoner;
            }
            else
            {
                // hp is 600 + 200 × t, so 600, 800, 1200 and 1400 for t 0, 1, 3 and 4; only
                // champion 4 fires the slowing projectile with a 2 second slow and has backMoving
                // on.
                RangeEnemy ranged = Ranged<RangeEnemy>("ChampionBoss" + t, 600 + 200 * t, 4f, t == 4 ? Projectile("SlowProjectile", 2f) : shot, 1.6f);
                ranged.backMoving = t == 4;
                ranged.projectileNum = 2;
                champion = ranged;
            }
            // Champion damage is 12 + 3 × t, from 12 to 24, with gold and exp 150.
            Boss(champion, 12 + 3 * t, 150, 150);
            spawner.championBoss[t] = champion.gameObject;
        }

        spawner.miniChampion = new GameObject[4];
        for (int k = 0; k < 4; k++)
        {
            // Four identical mini champions: hp 300, range 3, damage 10, gold and exp 40.
            RangeEnemy mini = Ranged<RangeEnemy>("MiniChampion" + k, 300, 3f, shot, 1.2f);
            mini.attackDamage = 10;
            mini.gold = 40;
            mini.exp = 40;
            spawner.miniChampion[k] = mini.gameObject;
        }
    }

    static T Ranged<T>(string name, double hp, float range, ProjectileController shot, float size) where T : Enemy, new()
    {
        GameObject go = Make.Prefab(name, "Enemy");
        go.AddComponent<SpriteRenderer>();
        Make.Body(go, 0f, 10f);
        Make.Box(go, size, size);
        // The component is added after the body and box; types that are not RangeEnemy get only hp
        // here.
        T enemy = go.AddComponent<T>();
        enemy.hp = hp;
        if (enemy is RangeEnemy ranged)
        {
            ranged.range = range;
            ranged.projectileGB = shot;
            ranged.projectileSpeed = 4f;
            ranged.attackDelay = 4f;
            ranged.knockPower = 3f;
        }
        return enemy;
    }

    static void Boss(Enemy boss, double attackDamage, double gold, double exp)
    {
        boss.isBoss = true;
        // Relies on the Rigidbody2D added by Ranged; drag 25 replaces its 10.
        boss.GetComponent<Rigidbody2D>().drag = 25f;
        boss.attackDamage = attackDamage;
        boss.gold = gold;
        boss.exp = exp;
    }

    static ProjectileController Projectile(string name, float slowDuration)
    {
        GameObject go = Make.Prefab(name);
        go.AddComponent<SpriteRenderer>();
        Make.Box(go, 0.3f, 0.3f);
        ProjectileController projectile = go.AddComponent<ProjectileController>();
        // Both projectiles store a slow speed of 0.4; the plain one has a slow duration of 0.
        projectile.slowAhriSpeed = 0.4f;
        projectile.slowDurationTime = slowDuration;
        return projectile;
    }

    // The HUD's two halves open when the stage starts and close when it ends.
    static void Hud(GameManager game, Transform canvas)
    {
        EasyTween top = Make.Panel("HUDTop", canvas);
        game.stageText = Make.Text("StageText", top.transform);
        game.hpBar = Make.Image("HPBar", top.transform);
        game.hpText = Make.Text("HPText", top.transform);
        // The map icon starts at local x -140 inside the top panel, which starts closed.
        game.ahriMapIcon = Make.Image("AhriMapIcon", top.transform, -140f, 0f).rectTransform;
        game.bossExplanationText = Make.Text("BossExplanation", top.transform);
        // The boss explanation starts disabled and the warning object inactive.
        game.bossExplanationText.enabled = false;
        game.warningGB = Make.Obj("Warning", canvas, 0f, 0f, false);

        EasyTween bottom = Make.Panel("HUDBottom", canvas);
        string[] skills = { "Q", "W", "E", "R" };
        game.skillButton = new Button[4];
        game.skillCoolTimeImage = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            // The copy gives each lambda its own skill index; capturing i would leave every button
            // with the loop's final value 4.
            int skill = i;
            game.skillButton[i] = Make.Button(skills[i] + "Button", bottom.transform, () => game.UseSkill(skill));
            game.skillCoolTimeImage[i] = Make.Image(skills[i] + "CoolTime", game.skillButton[i].transform);
        }
        Make.Button("ExitButton", bottom.transform, game.ExitGameControl);
        game.mainUITween = new[] { top, bottom };
    }

    static void Result(GameManager game, Transform canvas)
    {
        game.resultTween = Make.Panel("ResultPanel", canvas);
        game.resultPanel = game.resultTween.gameObject;
        Transform panel = game.resultPanel.transform;
        game.resultImage = Make.Image("ResultImage", panel);
        game.winSprite = Make.Sprite("victory");
        game.loseSprite = Make.Sprite("defeat");
        game.resultTitleText = Make.Text("ResultTitle", panel);
        game.result_levelText = Make.Text("ResultLevel", panel);
        game.result_expbarImage = Make.Image("ResultExpBar", panel);
        game.result_getGoldText = Make.Text("ResultGold", panel);
        // Continue passes -1 to ActiveLevelupPanel, while the card buttons pass 0 to 24.
        game.resultContinueButton = Make.Button("ContinueButton", panel, () => game.ActiveLevelupPanel(-1));
        game.continueButtonText = game.resultContinueButton.gameObject.AddComponent<Text>();
        game.x2Button = Make.Button("X2Button", panel, game.SeeAdsAndBonus).gameObject;
        game.adsButtonText = game.x2Button.AddComponent<Text>();

        game.rewardAnim = Make.Obj("RewardAnim", canvas, 0f, 0f, false);
        // Unscaled time keeps the 1.5 second reward animation independent of Time.timeScale, and
        // it ends with "AnimationEnd".
        Make.Anim(game.rewardAnim, 1.5f, "AnimationEnd", true);
        game.rewardAnim.AddComponent<RewardAnimController>();
    }

    static void Levelup(GameManager game, Transform canvas)
    {
        game.levelupPanel = Make.Obj("LevelupPanel", canvas, 0f, 0f, false);
        Transform panel = game.levelupPanel.transform;
        game.levelupTitleText = Make.Text("LevelupTitle", panel);
        game.selectCardText = Make.Text("SelectCardText", panel);
        game.shuffleButton = Make.Button("ShuffleButton", panel, game.ResetCards).gameObject;
        game.shuffleButtonText = game.shuffleButton.AddComponent<Text>();

        // Parallel arrays: card i's object is normalCards[i] and its texts are in cardList[i];
        // picking it calls ActiveLevelupPanel(i).
        game.normalCards = new GameObject[25];
        game.cardList = new GameManager.CardList[25];
        for (int i = 0; i < game.normalCards.Length; i++)
        {
            int card = i;
            game.normalCards[i] = Card("Card" + i, panel, () => game.ActiveLevelupPanel(card), out Text title, out Text explanation);
            game.cardList[i] = new GameManager.CardList { titleText = title, explanationText = explanation };
        }
        game.skinCards = new GameObject[12];
        game.skinCardList = new GameManager.SkinCardList[12];
        // Skin cards follow the same pattern, calling ActiveSkinPanel with their index.
        for (int i = 0; i < game.skinCards.Length; i++)
        {
            int card = i;
            game.skinCards[i] = Card("SkinCard" + i, panel, () => game.ActiveSkinPanel(card), out Text title, out Text explanation);
            game.skinCardList[i] = new GameManager.SkinCardList { titleText = title, explanationText = explanation };
        }

        game.confettiParticle = new GameObject[2];
        for (int i = 0; i < game.confettiParticle.Length; i++)
        {
            // Two confetti objects start inactive on the canvas, each with a particle system and a
            // ParticleAnimator.
            game.confettiParticle[i] = Make.Obj("Confetti" + i, canvas, 0f, 0f, false);
            game.confettiParticle[i].AddComponent<ParticleSystem>();
            game.confettiParticle[i].AddComponent<ParticleAnimator>();
        }
    }

    static GameObject Card(string name, Transform panel, UnityEngine.Events.UnityAction pick, out Text title, out Text explanation)
    {
        // The card is a closed panel with a 0.2 second tween that carries the Button itself; for
        // "Card3" the texts are "Card3Title" and "Card3Text".
        EasyTween tween = Make.Panel(name, panel, 0.2f);
        tween.gameObject.AddComponent<Button>().onClick.AddListener(pick);
        title = Make.Text(name + "Title", tween.transform);
        explanation = Make.Text(name + "Text", tween.transform);
        return tween.gameObject;
    }
}
