/*
 * Runs one combat stage: it spawns the player character from the chosen skin, applies item and
 * skin bonuses to its stats, starts four minion waves and then a boss, and tracks health, shields,
 * invincibility and skill cooldowns. When the boss wave is cleared or health reaches zero,
 * ShowResultPanel pauses time and animates the experience and gold rewards into DataManager. Each
 * level gained then earns one card draw (ActiveLevelupPanel or ActiveSkinPanel →
 * ShuffleAndShowCards → CardAppear). When no draws remain, CloseAndLoadFarmScene saves and loads
 * the "farm" scene. The result and card coroutines wait on unscaled or realtime clocks because
 * Time.timeScale is 0 while they run.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Base attack, ability power, maximum health and damage reduction. ApplyAhriAbility adds the
	/// flat item bonuses first and then the multipliers. HP is the cap for currentHp, and
	/// TakeDamage subtracts DP from every rolled hit.
	/// </summary>
	public double AD = 20f;
    public double AP = 30f;
    public double HP = 100f;
    public double DP;

    /// <summary>
    /// Set only by AhriDie. While true, ResetHPBar, CheckEnd, portal spawning and the escape key
    /// all do nothing.
    /// </summary>
    public bool ahriDie;

    /// <summary>
    /// True only while the SkillR coroutine is between its start and its one-second (or longer)
    /// wait.
    /// </summary>
    public bool isR;

    /// <summary>
    /// Kept between 0 and HP: regeneration and the E heal clamp it at HP, and TakeDamage clamps it
    /// at 0 before calling AhriDie.
    /// </summary>
    public double currentHp;
    /// <summary>
    /// ShakeCamera counts shakeDuration down by unscaledDeltaTime times decreaseFactor, so 0.2 and
    /// 1 give a shake of about 0.2 real seconds. shakeAmount is the radius of the random offset.
    /// </summary>
    public float shakeDuration = 0.2f;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1;
    public float ahriKnockPower = 10f;

    /// <summary>
    /// Camera rest position captured in Awake. ShakeCamera and AhriDie put the camera back here.
    /// </summary>
    private Vector3 originalPos;
    private Transform mainCameraTransform;
    /// <summary>
    /// Indexed by skill number 0–3, the same index as skillButton and skillCoolTimeImage.
    /// </summary>
    public float[] skillCoolTime;

    public Text stageText;
    public GameObject ahri;
    public AhriController ahriController;

    public Image hpBar;
    public Text hpText;
    public Button[] skillButton;
    public Image[] skillCoolTimeImage;

    public GameObject Q;
    public GameObject W;
    public ParticleSystem E;
    public GameObject R;
    /// <summary>
    /// Animator speed read in Start before anything changes it. StopMotion, SkillR and AhriDie
    /// restore the animator to this value.
    /// </summary>
    float idleAhriAnimSpeed;

    /// <summary>
    /// Holds the latest StopMotion so SkillR can cancel a pending restore before it doubles the
    /// animation speed.
    /// </summary>
    Coroutine stopMotionCor;

    /// <summary>
    /// 0–3 are minion waves and 4 is the boss wave. CheckEnd only ever increments it, one step per
    /// cleared wave.
    /// </summary>
    public int waveNum;
    
    public Spawner spawner;

    //Map UI Animation
    public RectTransform ahriMapIcon;

    /// <summary>
    /// Base stage rewards read when the result panel opens. Gold is multiplied by the ad bonus, and
    /// experience is added once per ApplyExp round.
    /// </summary>
    public double sumOfStageGold;
    public double sumOfStageExp;
    public GameObject resultPanel;
    /// <summary>
    /// Prefabs indexed by DataManager.Instance.currentSkinNum; Awake instantiates the one for the
    /// current skin.
    /// </summary>
    public GameObject[] ahriSkin;
    [HideInInspector]
    public Animator ahriAnimator;
    [HideInInspector]
    public GameObject ahri_normal;
    [HideInInspector]
    public GameObject ahri_die;
    [HideInInspector]
    public SpriteRenderer ahri_die_spriteR;
    [HideInInspector]
    public GameObject ahri_shadow;
    [HideInInspector]
    public SpriteRenderer ahri_eye;
    /// <summary>
    /// Index 0 is shown above half health and index 1 at or below half. Indices 2 and up are the
    /// hurt faces that DamagedFace picks at random.
    /// </summary>
    public Sprite[] ahri_eyeSprite;
    /// <summary>
    /// One entry per skin, each holding the possible death sprites. Awake picks one of them at
    /// random.
    /// </summary>
    public AhriDeadSkinSprite[] ahri_deadSkinSprite;
    /// <summary>
    /// True for 1.5 s after a hit while a hurt face is shown, so CheckHpWithFace leaves the eye
    /// sprite alone during that time.
    /// </summary>
    bool attackedFace;
    public Collider2D ahriCollider;

    public Text result_levelText;
    public Image result_expbarImage;
    public Text result_getGoldText;

    public GameObject levelupPanel;
    public GameObject[] normalCards;
    public GameObject[] skinCards;
    /// <summary>
    /// Levels gained in ApplyExp but not yet spent on a card. It is decremented each time a new
    /// draw is shown, and the farm scene loads when it reaches 0.
    /// </summary>
    int levelupPoint;
    public GameObject x2Button;
    public GameObject shuffleButton;
    /// <summary>
    /// Set once the ad-paid reshuffle has been used, so later normal draws in this scene keep the
    /// shuffle button hidden.
    /// </summary>
    bool useShuffleButton;
    public SkinCardList[] skinCardList;

    [HeaderAttribute("BG Property")]
    public SpriteRenderer[] floorSpriteR;
    public SpriteRenderer[] skySpriteR;
    public SpriteRenderer []bgType0;
    public SpriteRenderer[] bgType1;
    public SpriteRenderer[] bgType2;
    public SpriteRenderer[] bgType3;
    public SpriteRenderer[] bgType4;
    /// <summary>
    /// One sprite set per theme, indexed by SelectTheme.
    /// </summary>
    public BGSprite[] bgSprite; 

    public GameObject portal;
    private Color32 criticalColor = new Color32(250, 114, 15, 255);
    public GameObject[] portalSkill;
    public Transform[] portalSpawnPos;
    public Transform rightDirSpawnPos;
    public Transform downDirSpawnPos;
    public GameObject[] explosionEffect;
    /// <summary>
    /// While true, TakeDamage returns before any effect. It is set by portal skill 2 and cleared by
    /// DeactiveInvincible.
    /// </summary>
    public bool invincible;

    /// <summary>
    /// Chance per check and check interval for the portal roll in PortalSpawn.
    /// invincibleDurationTime is the base length of the portal-2 invincibility.
    /// </summary>
    public float portalSpawnProbability = 0.04f;
    public float portalSpawnCheckTime = 6f;
    public float invincibleDurationTime = 5f;

    /// <summary>
    /// True while the gold count-up runs; ActiveLevelupPanel ignores clicks until it is cleared.
    /// </summary>
    bool cantClick;

    public Text adsButtonText;

    /// <summary>
    /// Time scale saved before a pause. It is restored on scene exit and when the exit panel is
    /// toggled off.
    /// </summary>
    float tempTimescale = 1f;

    public GameObject warningGB;

    /// <summary>
    /// Static, so it persists across scene loads. Every second stage exit shows a full-screen ad.
    /// </summary>
    static int playCount;

    public Image resultImage;
    public Sprite winSprite;
    public Sprite loseSprite;
    public Text resultTitleText;

    /// <summary>
    /// While true, TakeDamage scales the post-DP damage by (1 - E_damageDown).
    /// </summary>
    bool EShieldState;
    public GameObject EShieldGB;

    public StageTutorial stageTutorial;

    public Text exitTitleText;
    public Text exitExplanationText;
    public Text exitButtonText;
    public Text cancelButtonText;

    public Text levelupTitleText;
    public Text selectCardText;
    public Text shuffleButtonText;
    public Text continueButtonText;

    public Text bossExplanationText;

    public GameObject[] confettiParticle;

    public GameObject bgSwipeCollider;

    public GameObject rewardAnim;

    public EasyTween[] mainUITween;
    public EasyTween resultTween;

    public LoadingPanelController loadingPanel;
    public Button resultContinueButton;

    /// <summary>
    /// Set when the boss wave is cleared. It blocks further wave checks, portal spawning and the
    /// escape key, and on exit it advances currentStage.
    /// </summary>
    bool clear;
    public Collider2D kncokbackCollider;

    public Font arialFont;

    /// <summary>
    /// Last position passed to CheckEndWave; the poro spawns here when the boss wave is cleared.
    /// </summary>
    Vector3 lastEnemyPos;


    public GameObject poro;

    /// <summary>
    /// Flipped on every ExitGameControl call to track whether the exit pause is open.
    /// </summary>
    bool escape;
    public GameObject exitPanel;

    /// <summary>
    /// Indexed like ExpManager.cardPro and DataManager.cardLevel. SetCardInfo treats the last two
    /// entries as special cards that show no level text.
    /// </summary>
    public CardList[] cardList = new CardList[40];

    /// <summary>
    /// Ad reward multiplier, rolled from 1 to 4 in SetResultPanel. It is used both for the button
    /// label and by ApplyReward.
    /// </summary>
    int adsBonus = 1;

    /// <summary>
    /// Spawns the skin prefab, then looks up the character parts by name. GameObject.Find only
    /// returns active objects, so the death object must be found before the SetActive(false) below
    /// hides it.
    /// </summary>
    void Awake () 
    {
        mainCameraTransform = Camera.main.transform;
        originalPos = mainCameraTransform.localPosition;

        GameObject ahriSpawned = Instantiate(ahriSkin[DataManager.Instance.currentSkinNum], ahri.transform.position, Quaternion.identity);

        ahriAnimator = GameObject.Find("Ahri_Anim").GetComponent<Animator>();
        ahri_normal = GameObject.Find("Ahri_Anim");
        ahri_shadow = GameObject.Find("Ahri_Shadow");
        ahri_die = GameObject.Find("Ahri_Dead");
        ahri_die_spriteR = GameObject.Find("Ahri_Dead_Anim").GetComponent<SpriteRenderer>();
        ahri_eye = GameObject.Find("eye").GetComponent<SpriteRenderer>();
        // Random.Range with integer bounds excludes the maximum, so every index from 0 to Length-1
        // can be picked for the current skin's death sprite.
        ahri_die_spriteR.sprite = ahri_deadSkinSprite[DataManager.Instance.currentSkinNum].ahriDeadSprite[UnityEngine.Random.Range(0, ahri_deadSkinSprite[DataManager.Instance.currentSkinNum].ahriDeadSprite.Length)];
        ahri_die.SetActive(false);

        // Parenting the spawned skin under ahri makes it follow every move of the character root.
        ahriSpawned.transform.SetParent(ahri.transform);
    }

    /// <summary>
    /// The order matters: stats are boosted before currentHp is set to HP, card texts are filled
    /// before any draw, and the idle animator speed is read before any coroutine changes it.
    /// </summary>
    void Start () {
        SetLanguage();

        BGChanger();

		ApplyAhriAbility();

        SetCardInfo();

		waveNum = 0;

		// Runs after ApplyAhriAbility, so the stage starts at the boosted maximum. For example,
		// base 100 with +20 items and multipleHP 0.5 starts at 180.
		currentHp = HP;
		ResetHPBar ();

        idleAhriAnimSpeed = ahriAnimator.speed;

        ahriDie = false;

        isR = false;

        stageText.text = "Stage " + DataManager.Instance.currentStage;

        // With waveNum 0, this starts minion spawning rather than the boss.
        StartWave();

        // The regeneration loop is only started when the bonus is positive; otherwise it would add
        // nothing every second.
        if (ExpManager.Instance.regenHP > 0f)
        {
            StartCoroutine(RegenerationHP());
        }

        StartCoroutine(PortalSpawn());



        //Start Tween UI
        mainUITween[0].OpenCloseObjectAnimation();
        // The same pair of tweens is triggered again when the boss wave is cleared and when the
        // character dies.
        mainUITween[1].OpenCloseObjectAnimation();

        StartCoroutine(loadingPanel.LoadingPanelOut());
	}

    /// <summary>
    /// languageNum 1 and 2 choose the localized texts, and 2 also switches these labels to
    /// arialFont. Any other value falls through to English.
    /// </summary>
    private void SetLanguage()
    {
        if (SaveAndLoad.languageNum == 1)
        {
            exitTitleText.text = "나갈꺼야?";
            exitExplanationText.text = "정말?";
            exitButtonText.text = "나가기";
            cancelButtonText.text = "취소";

            levelupTitleText.text = "레벨 업";
            selectCardText.text = "◈ 새로운 카드를 선택하세요 ◈";
            shuffleButtonText.text = "카드섞기";
            continueButtonText.text = "계속";
        }
        else if (SaveAndLoad.languageNum == 2)
        {
            exitTitleText.font = arialFont;
            exitExplanationText.font = arialFont;
            exitButtonText.font = arialFont;
            cancelButtonText.font = arialFont;
            levelupTitleText.font = arialFont;
            selectCardText.font = arialFont;
            shuffleButtonText.font = arialFont;
            continueButtonText.font = arialFont;

            exitTitleText.text = "離開?";
            exitExplanationText.text = "真的?";
            exitButtonText.text = "離開";
            cancelButtonText.text = "取消";

            levelupTitleText.text = "升級";
            selectCardText.text = "◈ 選擇新的卡片 ◈";
            shuffleButtonText.text = "洗牌";
            continueButtonText.text = "繼續";
        }
        else
        {
            exitTitleText.text = "Leave?";
            exitExplanationText.text = "Really?";
            exitButtonText.text = "Exit";
            cancelButtonText.text = "Cancel";

            levelupTitleText.text = "Level Up";
            selectCardText.text = "◈ Select new card ◈";
            shuffleButtonText.text = "Shuffle";
            continueButtonText.text = "Continue";
        }
    }

    /// <summary>
    /// Chooses the eye sprite from the health ratio. With HP 100 and currentHp 50, the ratio 0.5 is
    /// not above 0.5, so sprite 1 is used.
    /// </summary>
    private void CheckHpWithFace()
    {
        if (attackedFace) return;

        if ((currentHp / HP) > 0.5)
            ahri_eye.sprite = ahri_eyeSprite[0];
        else
            ahri_eye.sprite = ahri_eyeSprite[1];
    }

    /// <summary>
    /// Flat item bonuses are added first, so the multipliers apply to them too. For example, AD 20
    /// with +10 from items and multipleAD 0.5 gives (20+10)×1.5 = 45. ApplySkinAbility(true) is
    /// called before the multipliers are read, and the exit path calls ApplySkinAbility(false).
    /// </summary>
    void ApplyAhriAbility()
    {
        AD = AD + ExpManager.Instance.ApplyItemAbility(0);
        AP = AP + ExpManager.Instance.ApplyItemAbility(1);
        HP = HP + ExpManager.Instance.ApplyItemAbility(2);
        DP = DP + ExpManager.Instance.ApplyItemAbility(3);

        ExpManager.Instance.ApplySkinAbility(true);
        AD = AD * (1 + ExpManager.Instance.multipleAD);
        AP = AP * (1 + ExpManager.Instance.multipleAP);
        HP = HP * (1 + ExpManager.Instance.multipleHP);
        DP = DP * (1 + ExpManager.Instance.multipleDP);
    }

    /// <summary>
    /// Every renderer in each group gets the same sprite from the current theme's BGSprite entry.
    /// </summary>
    void BGChanger()
    {
        for(int i = 0; i < floorSpriteR.Length; i++)
        {
            floorSpriteR[i].sprite = bgSprite[SelectTheme()].floorSprite;
        }
        for (int i = 0; i < skySpriteR.Length; i++)
        {
            skySpriteR[i].sprite = bgSprite[SelectTheme()].skySprite;
        }
        for (int i = 0; i < bgType0.Length; i++)
        {
            bgType0[i].sprite = bgSprite[SelectTheme()].bgType0Sprite;
        }
        for (int i = 0; i < bgType1.Length; i++)
        {
            bgType1[i].sprite = bgSprite[SelectTheme()].bgType1Sprite;
        }
        for (int i = 0; i < bgType2.Length; i++)
        {
            bgType2[i].sprite = bgSprite[SelectTheme()].bgType2Sprite;
        }
        for (int i = 0; i < bgType3.Length; i++)
        {
            bgType3[i].sprite = bgSprite[SelectTheme()].bgType3Sprite;
        }
        for (int i = 0; i < bgType4.Length; i++)
        {
            bgType4[i].sprite = bgSprite[SelectTheme()].bgType4Sprite;
        }
    }

    /// <summary>
    /// Five stages per theme and five themes in a cycle, using integer division. Stages 1–5 give 0,
    /// 6–10 give 1, 21–25 give 4, and 26 wraps back to 0.
    /// </summary>
    int SelectTheme()
    {
        return (DataManager.Instance.currentStage - 1) / 5 % 5;
    }

    /// <summary>
    /// Only stages that are multiples of 5 show the text, so stage 5 shows theme 0's boss and stage
    /// 10 shows theme 1's. The text is picked by theme and language.
    /// </summary>
    void ShowBossExplanationText()
    {
        if (DataManager.Instance.currentStage % 5 == 0)
        {
            bossExplanationText.enabled = true;

            if (SaveAndLoad.languageNum == 1)
            {
                if (SelectTheme() == 0)
                {
                    bossExplanationText.text = "나서스\n<size=26>매 공격마다 강해짐</size>";
                }
                else if (SelectTheme() == 1)
                {
                    bossExplanationText.text = "아무무\n<size=26>벤시 생성</size>";
                }
                else if (SelectTheme() == 2)
                {
                    bossExplanationText.text = "카서스\n<size=26>미니언 부활</size>";
                }
                else if (SelectTheme() == 3)
                {
                    bossExplanationText.text = "스카너\n<size=26>최대 체력에 비례하여 추가 피해</size>";
                }
                else if (SelectTheme() == 4)
                {
                    bossExplanationText.text = "트위치\n<size=26>도망치기. 슬로우</size>";
                }
            }

            else if (SaveAndLoad.languageNum == 2)
            {
                bossExplanationText.font = arialFont;
                if (SelectTheme() == 0)
                {
                    bossExplanationText.text = "沙漠死神\n<size=26>每次攻擊增加的傷害</size>";
                }
                else if (SelectTheme() == 1)
                {
                    bossExplanationText.text = "殤之木乃伊\n<size=26>創建光障壁</size>";
                }
                else if (SelectTheme() == 2)
                {
                    bossExplanationText.text = "死亡頌唱者\n<size=26>復活士兵</size>";
                }
                else if (SelectTheme() == 3)
                {
                    bossExplanationText.text = "水晶先锋\n<size=26>附加最高生命值%攻擊力</size>";
                }
                else if (SelectTheme() == 4)
                {
                    bossExplanationText.text = "瘟疫之源\n<size=26>逃跑.慢點</size>";
                }
            }

            else
            {
                if (SelectTheme() == 0)
                {
                    bossExplanationText.text = "Nasus\n<size=26>Increase damage per attack</size>";
                }
                else if (SelectTheme() == 1)
                {
                    bossExplanationText.text = "Amumu\n<size=26>Create Venshi</size>";
                }
                else if (SelectTheme() == 2)
                {
                    bossExplanationText.text = "Karthus\n<size=26>Resurrect minion</size>";
                }
                else if (SelectTheme() == 3)
                {
                    bossExplanationText.text = "Skarner\n<size=26>Additional damage by % of maximum health</size>";
                }
                else if (SelectTheme() == 4)
                {
                    bossExplanationText.text = "Twitch\n<size=26>Runaway. Slow</size>";
                }
            }
        }
    }

    /// <summary>
    /// Rolls every portalSpawnCheckTime seconds of scaled time. With 0.04 and
    /// portalSpawnRatioIncrease 0.5 the chance is 0.06 per check. Stage 1, death and clear all
    /// block the spawn.
    /// </summary>
    IEnumerator PortalSpawn()
    {
        while(true)
        {
            yield return new WaitForSeconds(portalSpawnCheckTime);

            if (!ahriDie&&!clear && UnityEngine.Random.Range(0f, 1f) < portalSpawnProbability * (1f + ExpManager.Instance.portalSpawnRatioIncrease) && DataManager.Instance.currentStage != 1)
            {
                SoundManager.Instance.Portal_GateSound();
                GameObject portalSpawn = Instantiate(portal, portalSpawnPos[UnityEngine.Random.Range(0, portalSpawnPos.Length)].transform.position, Quaternion.identity);
                // Parenting to the camera keeps the portal in the same place on screen as the
                // camera moves.
                portalSpawn.transform.SetParent(Camera.main.transform);
            }
        }
    }

    /// <summary>
    /// Skill numbers 0–4 pick the portal effect, and any other value does nothing. Case 1 fires
    /// four shots 0.3 s apart. Case 2 turns on a persistent object plus invincibility for
    /// invincibleDurationTime × (1 + magicPortal2), for example 5 × 1.2 = 6 s.
    /// </summary>
    public void SpawnPortalSkill(int skillNum)
    {
        switch(skillNum)
        {
            case 0:
                SoundManager.Instance.Portal_EzrealSound();
                Instantiate(portalSkill[skillNum], rightDirSpawnPos.transform.position, Quaternion.identity);
                break;
            case 1:
                StartCoroutine(SpawnRainbow(skillNum, 4));
                break;
            case 2:
                SoundManager.Instance.Portal_VenshiSound();

                portalSkill[skillNum].SetActive(true);
                invincible = true;
                Invoke("DeactiveInvincible", invincibleDurationTime * (1 + ExpManager.Instance.magicPortal2));
                break;
            case 3:
                SoundManager.Instance.Portal_ZiggsSound();
                Instantiate(portalSkill[skillNum], downDirSpawnPos.transform.position, Quaternion.identity);
                break;
            case 4:
                SoundManager.Instance.Portal_MalphiteSound();
                Instantiate(portalSkill[skillNum], rightDirSpawnPos.transform.position, Quaternion.identity);
                break;
        }
    }

    /// <summary>
    /// Fires loopNum copies of the same prefab from the downward spawn point, waiting 0.3 s of
    /// scaled time between shots.
    /// </summary>
    IEnumerator SpawnRainbow(int skillNum, int loopNum)
    {
        for(int i = 0; i < loopNum; i++)
        {
            SoundManager.Instance.MinionShootSound();
            Instantiate(portalSkill[skillNum], downDirSpawnPos.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// The effect instance is destroyed after 2 s, whether or not its animation has finished.
    /// </summary>
    public void ActiveExplosionEffect(Vector3 spawnPos, int explosionNum)
    {
        GameObject explosion = Instantiate(explosionEffect[explosionNum], spawnPos, Quaternion.identity);
        Destroy(explosion, 2f);
    }

    /// <summary>
    /// Undoes portal case 2: hides its object and clears invincibility.
    /// </summary>
    void DeactiveInvincible()
    {
        portalSkill[2].SetActive(false);
        invincible = false;
    }

    /// <summary>
    /// waveNum 0–3 start minion spawning and 4 starts the boss. On the boss wave, the boss text is
    /// shown first.
    /// </summary>
    public void StartWave()
    {
        if(waveNum < 4)
        {
            spawner.StartMinionSpawning();
        }
        else
        {
            Debug.Log("Spawn Boss");

            ShowBossExplanationText();

            spawner.SpawnBoss();
        }
    }

    /// <summary>
    /// The count is delayed 0.2 s of scaled time before CheckEnd looks for enemies. If several
    /// calls arrive, each schedules its own check, and lastEnemyPos keeps the most recent position.
    /// </summary>
    public void CheckEndWave(Vector3 pos)
    {
        lastEnemyPos = pos;
        Invoke("CheckEnd", 0.2f);
    }

    /// <summary>
    /// Counts objects tagged "Enemy". When none remain before the boss, it advances the wave; when
    /// none remain after the boss, it marks the stage cleared.
    /// </summary>
    private void CheckEnd()
    {
        if (ahriDie||clear)
            return;

        if ((GameObject.FindGameObjectsWithTag("Enemy")).Length <= 0)
        {
            if (waveNum < 4)
            {
                waveNum++;

                // Reaching wave 4 shows the boss warning for 3 s of scaled time.
                if (waveNum == 4)
                {
                    warningGB.SetActive(true);
                    Invoke("CloseWarning", 3f);
                }

                // The map icon starts moving toward the new wave's slot before the next wave is
                // spawned.
                StartCoroutine(MoveAhriMapIcon());
                StartWave();

                // Until the stage tutorial is cleared, waves 1–3 open a skill tutorial after 4.5 s
                // and wave 4 opens the boss tutorial.
                if (!DataManager.Instance.stageTutorialClear && waveNum != 4)
                {
                    StartCoroutine(stageTutorial.OpenSkillTutorial(waveNum, 4.5f));
                }
                else if (!DataManager.Instance.stageTutorialClear && waveNum == 4)
                {
                    StartCoroutine(stageTutorial.OpenBossTutorial());
                }
            }
            else
            {
                // Clearing a stage lowers deadCount by 5, not below 0. AhriDie raises it by 1, up
                // to 25.
                DataManager.Instance.deadCount = DataManager.Instance.deadCount - 5;
                if (DataManager.Instance.deadCount < 0)
                    DataManager.Instance.deadCount = 0;

                Instantiate(poro, lastEnemyPos, Quaternion.identity);
                GameObject.Find("CameraRig").GetComponent<CameraRigController>().gameEnd = true;

                // After the clear the character moves 20% faster; the camera rig is told the game
                // has ended, and swiping is turned off.
                ahriController.moveSpeed = ahriController.moveSpeed * 1.2f;

                bgSwipeCollider.SetActive(false);

                clear = true;

                //Tween UI
                SetResultVisual(true);

                mainUITween[0].OpenCloseObjectAnimation();
                mainUITween[1].OpenCloseObjectAnimation();
            }
        }
    }

    /// <summary>
    /// Sets the result sprite and title in the chosen language. Only a win plays a sound here.
    /// </summary>
    public void SetResultVisual(bool win)
    {
        if(win)
        {
            resultImage.sprite = winSprite;

            if(SaveAndLoad.languageNum == 1)
            {
                resultTitleText.text = "승리";
            }
            else if(SaveAndLoad.languageNum == 2)
            {
                resultTitleText.font = arialFont;
                resultTitleText.text = "勝利";
            }

            else
            {
                resultTitleText.text = "Victory";
            }

            SoundManager.Instance.StageClearSound();
        }
        else
        {
            resultImage.sprite = loseSprite;

            if (SaveAndLoad.languageNum == 1)
            {
                resultTitleText.text = "패배";
            }
            else if (SaveAndLoad.languageNum == 2)
            {
                resultTitleText.font = arialFont;
                resultTitleText.text = "失敗";
            }

            else
            {
                resultTitleText.text = "Defeat";
            }
        }
    }

    private void CloseWarning()
    {
        warningGB.SetActive(false);
    }

    /// <summary>
    /// Integer Random.Range(1, 5) yields 1–4, so the label reads "+100%" up to "+400%". The base
    /// experience round and the gold count-up then run side by side.
    /// </summary>
    private void SetResultPanel()
    {
        adsBonus = UnityEngine.Random.Range(1, 5);

        adsButtonText.text = "+" + ((int)(adsBonus * 100)).ToString("0") + "%";

        StartCoroutine(ApplyExp(1));
        StartCoroutine(IncreaseMoneyAnimation(true, 1));
    }

    /// <summary>
    /// Requests a rewarded ad with code 3 and hides the button so the bonus can be asked for only
    /// once.
    /// </summary>
    public void SeeAdsAndBonus()
    {
        AdsManager.Instance.ShowRewardAds(3);
        x2Button.SetActive(false);
    }

    /// <summary>
    /// Locks the continue button and starts the reward animation. The extra reward itself is
    /// granted in ApplyReward.
    /// </summary>
    public void SuccessAdsAndBonusReward()
    {
        resultContinueButton.interactable = false;
        rewardAnim.SetActive(true);
    }

    /// <summary>
    /// Grants adsBonus more rounds of stage experience and adsBonus times the stage gold, on top of
    /// the base amounts already given.
    /// </summary>
    void ApplyReward()
    {
        StartCoroutine(ApplyExp(adsBonus));
        StartCoroutine(IncreaseMoneyAnimation(false, adsBonus));
    }

    /// <summary>
    /// Each round adds sumOfStageExp once, moves whole levels out of currentExp, and then animates
    /// the bar. Buttons stay locked until all rounds end. With need(5)=100, need(6)=150, currentExp
    /// 80 and a gain of 200: 280 &gt; 100 leaves 180 at level 6, 180 &gt; 150 leaves 30 at level 7,
    /// so two levels and two level-up points are gained.
    /// </summary>
    IEnumerator ApplyExp(int loopNum)
    {
        resultContinueButton.interactable = false;
        x2Button.GetComponent<Button>().interactable = false;

        for (int i = 0; i < loopNum; i++)
        {
            result_levelText.text = "Lv. " + DataManager.Instance.ahriLevel;
            // Shows the state before this round's experience is added, so the bar starts from
            // where it was.
            result_expbarImage.fillAmount = (float)(DataManager.Instance.currentExp / ExpManager.Instance.NeedExpAmount(DataManager.Instance.ahriLevel));

            DataManager.Instance.currentExp = DataManager.Instance.currentExp + sumOfStageExp;

            // A local level counter is used because ahriLevel is only raised during the animation
            // below.
            int tempLevel = DataManager.Instance.ahriLevel;
            int upgradeLevelAmount = 0;

            // The comparison is strict, so experience exactly equal to the requirement does not
            // level up.
            while (DataManager.Instance.currentExp > ExpManager.Instance.NeedExpAmount(tempLevel))
            {
                DataManager.Instance.currentExp = DataManager.Instance.currentExp - ExpManager.Instance.NeedExpAmount(tempLevel);
                upgradeLevelAmount++;
                tempLevel++;
            }

            levelupPoint = levelupPoint + upgradeLevelAmount;

            while (upgradeLevelAmount > 0)
            {
                // Fills at one full bar per real second, since timeScale is 0 here. Each gained
                // level runs one full sweep and then resets the bar to 0.
                while (result_expbarImage.fillAmount < 1f)
                {
                    result_expbarImage.fillAmount = result_expbarImage.fillAmount + Time.unscaledDeltaTime;
                    yield return null;
                }

                result_expbarImage.fillAmount = 0f;

                DataManager.Instance.ahriLevel++;
                result_levelText.text = "Lv. " + DataManager.Instance.ahriLevel;

                upgradeLevelAmount--;
            }

            // Finally fills up to the leftover fraction of the new level's requirement; in the
            // example above, that is 30 of need(7).
            while (result_expbarImage.fillAmount < (float)(DataManager.Instance.currentExp / ExpManager.Instance.NeedExpAmount(DataManager.Instance.ahriLevel)))
            {
                result_expbarImage.fillAmount = result_expbarImage.fillAmount + Time.unscaledDeltaTime;
                yield return null;
            }
        }

        resultContinueButton.interactable = true;
        x2Button.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// After a pick, the card title shows the new level without the arrow, and the explanation is
    /// rebuilt with ReturnCardInfo(cardNum, true). Only the title is null-checked.
    /// </summary>
    void SelectedCardInformationSet(int cardNum)
    {
        if(SaveAndLoad.languageNum == 1)
        {
            if (cardList[cardNum].titleText != null)
            {
                cardList[cardNum].titleText.text = "" + ExpManager.Instance.cardPro[cardNum].korName + "\n<size=14>Lv." + DataManager.Instance.cardLevel[cardNum] + "</size>";
            }
        }
        else if (SaveAndLoad.languageNum == 2)
        {
            if (cardList[cardNum].titleText != null)
            {
                cardList[cardNum].titleText.font = arialFont;
                cardList[cardNum].titleText.text = "" + ExpManager.Instance.cardPro[cardNum].chtdName + "\n<size=14>Lv." + DataManager.Instance.cardLevel[cardNum] + "</size>";
            }
        }

        else
        {
            if (cardList[cardNum].titleText != null)
            {
                cardList[cardNum].titleText.text = "" + ExpManager.Instance.cardPro[cardNum].engName + "\n<size=14>Lv." + DataManager.Instance.cardLevel[cardNum] + "</size>";
            }
        }
        cardList[cardNum].explanationText.text = "" + ExpManager.Instance.ReturnCardInfo(cardNum, true);
    }

    /// <summary>
    /// A cardNum of 0 or more is a normal-card pick: it raises that card's level, refreshes its
    /// text and locks every visible card. A negative cardNum comes from the result panel and plays
    /// the result tween. Then either the next draw is shown or, with no points left, the stage
    /// exits.
    /// </summary>
    public void ActiveLevelupPanel(int cardNum)
    {
        if (cantClick)
            return;
        
        if(cardNum >= 0)
        {
            SoundManager.Instance.CardSelectSound();

            DataManager.Instance.cardLevel[cardNum]++;
            ExpManager.Instance.IncreaseCardAbility(cardNum);

            SelectedCardInformationSet(cardNum);

            CardInteractableOFF();
        }
        else
        {
            resultTween.OpenCloseObjectAnimation();
        }


        if (levelupPoint > 0)
        {
            levelupPanel.SetActive(true);
            // ShuffleAndShowCards reads levelupPoint before its first yield, so it sees the value
            // before the decrement below. That pre-decrement value is what it uses to work out
            // which level this draw stands for.
            StartCoroutine(ShuffleAndShowCards(cardNum, true, false));

            levelupPoint--;
        }
        else
        {
            // Only a cleared stage advances currentStage and poroNum[0]; a lost stage replays the
            // same stage.
            if(clear)
            {
                DataManager.Instance.currentStage++;
                DataManager.Instance.poroNum[0]++;
            }

            shuffleButton.GetComponent<Button>().interactable = false;
            StartCoroutine(CloseAndLoadFarmScene(cardNum, true));
        }
    }

    /// <summary>
    /// Indices of the cards currently shown. Unused slots hold -1 when a skin draw offers fewer
    /// than three cards.
    /// </summary>
    int[] selectedCardNumber = new int[3] { -1, -1, -1 };

    /// <summary>
    /// Skin-card version of ActiveLevelupPanel. A pick marks that skin as owned; index 0 is
    /// excluded here and is never offered by the draw.
    /// </summary>
    public void ActiveSkinPanel(int cardNum)
    {
        if(cardNum > 0)
        {
            SoundManager.Instance.CardSelectSound();

            DataManager.Instance.possessSkin[cardNum] = true;
        }

        if (levelupPoint > 0)
        {
            levelupPanel.SetActive(true);
            StartCoroutine(ShuffleAndShowCards(cardNum, false, false));

            levelupPoint--;
        }
        else
        {
            if(clear)
            {
                DataManager.Instance.currentStage++;
                DataManager.Instance.poroNum[0]++;
            }

            shuffleButton.GetComponent<Button>().interactable = false;
            StartCoroutine(CloseAndLoadFarmScene(cardNum, false));
        }
    }

    /// <summary>
    /// If a card was picked, the other shown cards tween out one after another and the picked card
    /// pulses. The pulse grows by about 0.05 over 0.1 real seconds, shrinks back, and is snapped to
    /// scale 1. Then the skin bonus is removed, time is restored, data is saved, and the farm scene
    /// is loaded. Realtime waits are used because timeScale is still 0.
    /// </summary>
    IEnumerator CloseAndLoadFarmScene(int cardNumber, bool normalCard)
    {
        if(cardNumber >= 0)
        {
            if(normalCard)
            {
                for (int i = 0; i < selectedCardNumber.Length; i++)
                {
                    if (selectedCardNumber[i] != cardNumber && selectedCardNumber[i] != -1)
                    {
                        if (normalCards[selectedCardNumber[i]].activeSelf)
                        {
                            normalCards[selectedCardNumber[i]].GetComponent<EasyTween>().OpenCloseObjectAnimation();
                            yield return new WaitForSecondsRealtime(normalCards[selectedCardNumber[i]].GetComponent<EasyTween>().GetAnimationDuration());
                        }
                    }
                }

                yield return new WaitForSecondsRealtime(0.5f);

                float timer = 0;

                while (timer < 0.1f)
                {
                    normalCards[cardNumber].transform.localScale += Vector3.one * Time.unscaledDeltaTime * 0.5f;
                    timer += Time.unscaledDeltaTime;
                    yield return null;
                }
                timer = 0;
                while (timer < 0.1f)
                {
                    normalCards[cardNumber].transform.localScale -= Vector3.one * Time.unscaledDeltaTime * 0.5f;
                    timer += Time.unscaledDeltaTime;
                    yield return null;
                }
                normalCards[cardNumber].transform.localScale = Vector3.one;

                yield return new WaitForSecondsRealtime(0.5f);
            }
            else
            {
                for (int i = 0; i < selectedCardNumber.Length; i++)
                {
                    if (selectedCardNumber[i] != cardNumber && selectedCardNumber[i] != -1)
                    {
                        if (skinCards[selectedCardNumber[i]].activeSelf)
                        {
                            skinCards[selectedCardNumber[i]].GetComponent<EasyTween>().OpenCloseObjectAnimation();
                            yield return new WaitForSecondsRealtime(skinCards[selectedCardNumber[i]].GetComponent<EasyTween>().GetAnimationDuration());
                        }
                    }
                }

                yield return new WaitForSecondsRealtime(0.5f);

                float timer = 0;

                while (timer < 0.1f)
                {
                    skinCards[cardNumber].transform.localScale += Vector3.one * Time.unscaledDeltaTime * 0.5f;
                    timer += Time.unscaledDeltaTime;
                    yield return null;
                }
                timer = 0;
                while (timer < 0.1f)
                {
                    skinCards[cardNumber].transform.localScale -= Vector3.one * Time.unscaledDeltaTime * 0.5f;
                    timer += Time.unscaledDeltaTime;
                    yield return null;
                }
                skinCards[cardNumber].transform.localScale = Vector3.one;

                yield return new WaitForSecondsRealtime(0.5f);
            }
        }

        // Undoes ApplySkinAbility(true) from ApplyAhriAbility before the scene is left and the
        // data is saved.
        ExpManager.Instance.ApplySkinAbility(false);
        Time.timeScale = tempTimescale;

        SaveAndLoad.Instance.SaveData();

        playCount++;

        // Because playCount is static, this shows a full-screen ad on every second exit during the
        // session.
        if (playCount % 2 == 0)
        {
            AdsManager.Instance.ShowAdmobFullBanner();
        }

        SoundManager.Instance.FadeOutAndPlayMusic("farm");

        loadingPanel.LoadingPanelIn();
        loadingPanel.GotoNextScene("farm");
    }

    /// <summary>
    /// Hides the confetti after 3 real seconds.
    /// </summary>
    IEnumerator DeactiveConfetti()
    {
        yield return new WaitForSecondsRealtime(3f);

        for (int i = 0; i < confettiParticle.Length; i++)
        {
            confettiParticle[i].SetActive(false);
        }
    }

    /// <summary>
    /// Dismisses the previous draw if a card was picked, then hides every card, refreshes all card
    /// texts and draws new cards. Every 10th level (when not all skins are owned) offers skin
    /// cards; otherwise it offers three normal cards.
    /// </summary>
    IEnumerator ShuffleAndShowCards(int cardNumber, bool normalCard, bool adsShuffle)
    {
        shuffleButton.GetComponent<Button>().interactable = false;

        SoundManager.Instance.ShowCardSound();
        
        for (int i = 0; i < confettiParticle.Length; i++)
        {
            confettiParticle[i].SetActive(true);
        }
        StartCoroutine(DeactiveConfetti());


        // The draw stands for level ahriLevel - levelupPoint + 1. Rising from 9 to 12 gives
        // levelupPoint 3, so the first draw gives tempLevel 9, and (9+1) % 10 == 0 selects skin
        // cards for level 10. An ads reshuffle runs after the decrement, so it adds the 1 back to
        // land on the same level.
        int tempLevel = DataManager.Instance.ahriLevel;

        if(!adsShuffle)
        {
            tempLevel = tempLevel - levelupPoint;
        }
        else
        {
            tempLevel = tempLevel - (levelupPoint + 1);
        }

        if (cardNumber >= 0)
        {
            if (normalCard)
            {
                for (int i = 0; i < selectedCardNumber.Length; i++)
                {
                    if (selectedCardNumber[i] != cardNumber && selectedCardNumber[i] != -1)
                    {
                        if (normalCards[selectedCardNumber[i]].activeSelf)
                        {
                            normalCards[selectedCardNumber[i]].GetComponent<EasyTween>().OpenCloseObjectAnimation();
                            yield return new WaitForSecondsRealtime(normalCards[selectedCardNumber[i]].GetComponent<EasyTween>().GetAnimationDuration());
                        }
                    }
                }

                yield return new WaitForSecondsRealtime(0.5f);

                float timer = 0;

                while (timer < 0.1f)
                {
                    normalCards[cardNumber].transform.localScale += Vector3.one * Time.unscaledDeltaTime * 0.5f;
                    timer += Time.unscaledDeltaTime;
                    yield return null;
                }
                timer = 0;
                while (timer < 0.1f)
                {
                    normalCards[cardNumber].transform.localScale -= Vector3.one * Time.unscaledDeltaTime * 0.5f;
                    timer += Time.unscaledDeltaTime;
                    yield return null;
                }
                normalCards[cardNumber].transform.localScale = Vector3.one;

                yield return new WaitForSecondsRealtime(0.5f);

                //Close Panel
                normalCards[cardNumber].GetComponent<EasyTween>().OpenCloseObjectAnimation();
                yield return new WaitForSecondsRealtime(normalCards[cardNumber].GetComponent<EasyTween>().GetAnimationDuration());
            }
            else
            {
                for (int i = 0; i < selectedCardNumber.Length; i++)
                {
                    if (selectedCardNumber[i] != cardNumber && selectedCardNumber[i] != -1)
                    {
                        if (skinCards[selectedCardNumber[i]].activeSelf)
                        {
                            skinCards[selectedCardNumber[i]].GetComponent<EasyTween>().OpenCloseObjectAnimation();
                            yield return new WaitForSecondsRealtime(skinCards[selectedCardNumber[i]].GetComponent<EasyTween>().GetAnimationDuration());
                        }
                    }
                }

                yield return new WaitForSecondsRealtime(0.5f);

                float timer = 0;

                while (timer < 0.1f)
                {
                    skinCards[cardNumber].transform.localScale += Vector3.one * Time.unscaledDeltaTime * 0.5f;
                    timer += Time.unscaledDeltaTime;
                    yield return null;
                }
                timer = 0;
                while (timer < 0.1f)
                {
                    skinCards[cardNumber].transform.localScale -= Vector3.one * Time.unscaledDeltaTime * 0.5f;
                    timer += Time.unscaledDeltaTime;
                    yield return null;
                }
                skinCards[cardNumber].transform.localScale = Vector3.one;

                yield return new WaitForSecondsRealtime(0.5f);

                //Close Panel
                skinCards[cardNumber].GetComponent<EasyTween>().OpenCloseObjectAnimation();
                yield return new WaitForSecondsRealtime(skinCards[cardNumber].GetComponent<EasyTween>().GetAnimationDuration());
            }
        }
        for (int i = 0; i < normalCards.Length; i++)
        {
            normalCards[i].SetActive(false);
        }
        for (int i = 0; i < skinCards.Length; i++)
        {
            skinCards[i].SetActive(false);
        }

        // Refreshes card texts so the next draw shows the levels just raised.
        SetCardInfo();

        bool allSkinPossess = true;

        for (int i = 0; i < DataManager.Instance.possessSkin.Length; i++)
        {
            if (DataManager.Instance.possessSkin[i] == false)
            {
                allSkinPossess = false;
                break;
            }
        }

        int tempCardNum1;
        int tempCardNum2;
        int tempCardNum3 = 0;

        if ((tempLevel + 1) % 10 != 0 || allSkinPossess)
        {
            if(!useShuffleButton)
                shuffleButton.SetActive(true);

            // Rejection sampling: all three indices are re-rolled until they are distinct and each
            // card is below its maxLevel.
            tempCardNum1 = UnityEngine.Random.Range(0, normalCards.Length);
            tempCardNum2 = UnityEngine.Random.Range(0, normalCards.Length);
            tempCardNum3 = UnityEngine.Random.Range(0, normalCards.Length);

            while (tempCardNum1 == tempCardNum2 || tempCardNum2 == tempCardNum3 || tempCardNum1 == tempCardNum3||DataManager.Instance.cardLevel[tempCardNum1] >= ExpManager.Instance.cardPro[tempCardNum1].maxLevel || DataManager.Instance.cardLevel[tempCardNum2] >= ExpManager.Instance.cardPro[tempCardNum2].maxLevel || DataManager.Instance.cardLevel[tempCardNum3] >= ExpManager.Instance.cardPro[tempCardNum3].maxLevel)
            {
                tempCardNum1 = UnityEngine.Random.Range(0, normalCards.Length);
                tempCardNum2 = UnityEngine.Random.Range(0, normalCards.Length);
                tempCardNum3 = UnityEngine.Random.Range(0, normalCards.Length);
            }

            selectedCardNumber[0] = tempCardNum1;
            selectedCardNumber[1] = tempCardNum2;
            selectedCardNumber[2] = tempCardNum3;

            normalCards[tempCardNum1].SetActive(true);
            normalCards[tempCardNum2].SetActive(true);
            normalCards[tempCardNum3].SetActive(true);

            StartCoroutine(CardAppear(normalCards[tempCardNum1], normalCards[tempCardNum2], normalCards[tempCardNum3]));
        }
        else
        {
            shuffleButton.SetActive(false);

            int tempSkinCardNum1;
            int tempSkinCardNum2;
            int tempSkinCardNum3;

            // Counts unowned skins to decide how many skin cards to offer: three, two or one.
            // Unused slots of selectedCardNumber are set to -1.
            int result = 0;
            for (int i = 0; i < DataManager.Instance.possessSkin.Length; i++)
            {
                if (!DataManager.Instance.possessSkin[i])
                {
                    result++;
                }
            }

            tempSkinCardNum1 = UnityEngine.Random.Range(1, skinCards.Length);
            tempSkinCardNum2 = UnityEngine.Random.Range(1, skinCards.Length);
            tempSkinCardNum3 = UnityEngine.Random.Range(1, skinCards.Length);

            if (result >= 3)
            {
                while (tempSkinCardNum1 == tempSkinCardNum2 || tempSkinCardNum2 == tempSkinCardNum3 || tempSkinCardNum1 == tempSkinCardNum3 || DataManager.Instance.possessSkin[tempSkinCardNum1] || DataManager.Instance.possessSkin[tempSkinCardNum2] || DataManager.Instance.possessSkin[tempSkinCardNum3])
                {
                    tempSkinCardNum1 = UnityEngine.Random.Range(1, skinCards.Length);
                    tempSkinCardNum2 = UnityEngine.Random.Range(1, skinCards.Length);
                    tempSkinCardNum3 = UnityEngine.Random.Range(1, skinCards.Length);
                }

                selectedCardNumber[0] = tempSkinCardNum1;
                selectedCardNumber[1] = tempSkinCardNum2;
                selectedCardNumber[2] = tempSkinCardNum3;

                skinCards[tempSkinCardNum1].SetActive(true);
                skinCards[tempSkinCardNum2].SetActive(true);
                skinCards[tempSkinCardNum3].SetActive(true);

                StartCoroutine(CardAppear(skinCards[tempSkinCardNum1], skinCards[tempSkinCardNum2], skinCards[tempSkinCardNum3]));
            }
            else if(result == 2)
            {
                while (tempSkinCardNum1 == tempSkinCardNum2 || DataManager.Instance.possessSkin[tempSkinCardNum1] || DataManager.Instance.possessSkin[tempSkinCardNum2])
                {
                    tempSkinCardNum1 = UnityEngine.Random.Range(1, skinCards.Length);
                    tempSkinCardNum2 = UnityEngine.Random.Range(1, skinCards.Length);
                }
                selectedCardNumber[0] = tempSkinCardNum1;
                selectedCardNumber[1] = tempSkinCardNum2;
                selectedCardNumber[2] = -1;

                skinCards[tempSkinCardNum1].SetActive(true);
                skinCards[tempSkinCardNum2].SetActive(true);

                StartCoroutine(CardAppear(skinCards[tempSkinCardNum1], skinCards[tempSkinCardNum2]));
            }
            else if(result == 1)
            {
                while (DataManager.Instance.possessSkin[tempSkinCardNum1])
                {
                    tempSkinCardNum1 = UnityEngine.Random.Range(1, skinCards.Length);
                }
                selectedCardNumber[0] = tempSkinCardNum1;
                selectedCardNumber[1] = -1;
                selectedCardNumber[2] = -1;

                skinCards[tempSkinCardNum1].SetActive(true);

                StartCoroutine(CardAppear(skinCards[tempSkinCardNum1]));
            }
            
        }


    }

    /// <summary>
    /// Sets the cards as siblings 0, 1 and 2, tweens them in one after another on realtime waits,
    /// and only then enables the shuffle and card buttons.
    /// </summary>
    IEnumerator CardAppear(GameObject card1, GameObject card2, GameObject card3)
    {
        card1.transform.SetSiblingIndex(0);
        card2.transform.SetSiblingIndex(1);
        card3.transform.SetSiblingIndex(2);

        card1.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSecondsRealtime(card1.GetComponent<EasyTween>().GetAnimationDuration());

        card2.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSecondsRealtime(card2.GetComponent<EasyTween>().GetAnimationDuration());

        card3.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSecondsRealtime(card3.GetComponent<EasyTween>().GetAnimationDuration());

        shuffleButton.GetComponent<Button>().interactable = true;
        card1.GetComponent<Button>().interactable = true;
        card2.GetComponent<Button>().interactable = true;
        card3.GetComponent<Button>().interactable = true;
    }
    /// <summary>
    /// Two-card version, used when two skins remain unowned.
    /// </summary>
    IEnumerator CardAppear(GameObject card1, GameObject card2)
    {
        card1.transform.SetSiblingIndex(0);
        card2.transform.SetSiblingIndex(1);

        card1.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSecondsRealtime(card1.GetComponent<EasyTween>().GetAnimationDuration());

        card2.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSecondsRealtime(card2.GetComponent<EasyTween>().GetAnimationDuration());

        shuffleButton.GetComponent<Button>().interactable = true;
        card1.GetComponent<Button>().interactable = true;
        card2.GetComponent<Button>().interactable = true;
    }
    /// <summary>
    /// One-card version, used when one skin remains unowned.
    /// </summary>
    IEnumerator CardAppear(GameObject card1)
    {
        card1.transform.SetSiblingIndex(0);

        card1.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSecondsRealtime(card1.GetComponent<EasyTween>().GetAnimationDuration());

        shuffleButton.GetComponent<Button>().interactable = true;
        card1.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Locks only the cards that are currently active, so a second click cannot pick again while
    /// animations run.
    /// </summary>
    void CardInteractableOFF()
    {
        for (int i = 0; i < normalCards.Length; i++)
        {
            if (normalCards[i].activeSelf)
            {
                normalCards[i].GetComponent<Button>().interactable = false;
            }
        }

        for (int i = 0; i < skinCards.Length; i++)
        {
            if (skinCards[i].activeSelf)
            {
                skinCards[i].GetComponent<Button>().interactable = false;
            }
        }
    }

    /// <summary>
    /// Requests a rewarded ad with code 2; SuccessToShuffleByAds performs the reshuffle.
    /// </summary>
    public void ResetCards()
    {
        AdsManager.Instance.ShowRewardAds(2);
    }

    /// <summary>
    /// Starts the reshuffle, marks it used and hides the button, so only one reshuffle is offered
    /// per scene.
    /// </summary>
    void SuccessToShuffleByAds()
    {
        StartCoroutine(CardDisappear());
        useShuffleButton = true;
        shuffleButton.SetActive(false);
    }

    /// <summary>
    /// Tweens out only normal cards, since the shuffle button is only shown on normal draws. It
    /// waits for the first card's tween to finish. The redraw passes -1 to skip the pick animation
    /// and true for adsShuffle, and it does not decrement levelupPoint, so the same level is
    /// redrawn.
    /// </summary>
    IEnumerator CardDisappear()
    {
        CardInteractableOFF(); 

        for (int i = 0; i < selectedCardNumber.Length; i++)
        {
            if (selectedCardNumber[i] != -1)
            {
                if (normalCards[selectedCardNumber[i]].activeSelf)
                {
                    normalCards[selectedCardNumber[i]].GetComponent<EasyTween>().OpenCloseObjectAnimation();
                }
            }
        }

        yield return new WaitForSecondsRealtime(normalCards[selectedCardNumber[0]].GetComponent<EasyTween>().GetAnimationDuration());
        StartCoroutine(ShuffleAndShowCards(-1, true, true));
    }

    /// <summary>
    /// Entries 0 to Length-3 that have a title get the name plus "Lv.n → n+1" in green; level 2
    /// shows "Lv.2 → 3". The last two entries show only their name and info, with no null check.
    /// Skin cards get their name and ReturnSkinCardInfo.
    /// </summary>
    void SetCardInfo()
    {
        if (SaveAndLoad.languageNum == 1)
        {
            for (int i = 0; i < (cardList.Length - 2); i++)
            {
                if (cardList[i].titleText != null)
                {
                    cardList[i].titleText.text = "" + ExpManager.Instance.cardPro[i].korName + "\n<size=14>Lv." + DataManager.Instance.cardLevel[i] + "<color=#358519> → " + (DataManager.Instance.cardLevel[i] + 1).ToString("0") + "</color></size>";
                    cardList[i].explanationText.text = "" + ExpManager.Instance.ReturnCardInfo(i, false);
                }
            }
            cardList[cardList.Length - 2].titleText.text = "" + ExpManager.Instance.cardPro[cardList.Length - 2].korName;
            cardList[cardList.Length - 2].explanationText.text = "" + ExpManager.Instance.ReturnCardInfo(cardList.Length - 2, false);
            cardList[cardList.Length - 1].titleText.text = "" + ExpManager.Instance.cardPro[cardList.Length - 1].korName;
            cardList[cardList.Length - 1].explanationText.text = "" + ExpManager.Instance.ReturnCardInfo(cardList.Length - 1, false);

            for (int i = 0; i < skinCardList.Length; i++)
            {
                if (skinCardList[i].titleText != null)
                {
                    skinCardList[i].titleText.text = "" + ExpManager.Instance.skinPro[i].korName;
                    skinCardList[i].explanationText.text = "" + ExpManager.Instance.ReturnSkinCardInfo(i);
                }
            }
        }

        else if(SaveAndLoad.languageNum == 2)
        {
            for (int i = 0; i < (cardList.Length - 2); i++)
            {
                if (cardList[i].titleText != null)
                {
                    cardList[i].titleText.font = arialFont;
                    cardList[i].explanationText.font = arialFont;
                    cardList[i].titleText.text = "" + ExpManager.Instance.cardPro[i].chtdName + "\n<size=14>Lv." + DataManager.Instance.cardLevel[i] + "<color=#358519> → " + (DataManager.Instance.cardLevel[i] + 1).ToString("0") + "</color></size>";
                    cardList[i].explanationText.text = "" + ExpManager.Instance.ReturnCardInfo(i, false);
                }
            }
            cardList[cardList.Length - 2].titleText.font = arialFont;
            cardList[cardList.Length - 2].explanationText.font = arialFont;
            cardList[cardList.Length - 1].titleText.font = arialFont;
            cardList[cardList.Length - 1].explanationText.font = arialFont;

            cardList[cardList.Length - 2].titleText.text = "" + ExpManager.Instance.cardPro[cardList.Length - 2].chtdName;
            cardList[cardList.Length - 2].explanationText.text = "" + ExpManager.Instance.ReturnCardInfo(cardList.Length - 2, false);
            cardList[cardList.Length - 1].titleText.text = "" + ExpManager.Instance.cardPro[cardList.Length - 1].chtdName;
            cardList[cardList.Length - 1].explanationText.text = "" + ExpManager.Instance.ReturnCardInfo(cardList.Length - 1, false);

            for (int i = 0; i < skinCardList.Length; i++)
            {
                if (skinCardList[i].titleText != null)
                {
                    skinCardList[i].titleText.font = arialFont;
                    skinCardList[i].explanationText.font = arialFont;
                    skinCardList[i].titleText.text = "" + ExpManager.Instance.skinPro[i].chtdName;
                    skinCardList[i].explanationText.text = "" + ExpManager.Instance.ReturnSkinCardInfo(i);
                }
            }
        }

        else
        {
            for (int i = 0; i < (cardList.Length - 2); i++)
            {
                if (cardList[i].titleText != null)
                {
                    cardList[i].titleText.text = "" + ExpManager.Instance.cardPro[i].engName + "\n<size=14>Lv." + DataManager.Instance.cardLevel[i] + "<color=#358519> → " + (DataManager.Instance.cardLevel[i] + 1).ToString("0") + "</color></size>";
                    cardList[i].explanationText.text = "" + ExpManager.Instance.ReturnCardInfo(i, false);
                }
            }
            cardList[cardList.Length - 2].titleText.text = "" + ExpManager.Instance.cardPro[cardList.Length - 2].engName;
            cardList[cardList.Length - 2].explanationText.text = "" + ExpManager.Instance.ReturnCardInfo(cardList.Length - 2, false);
            cardList[cardList.Length - 1].titleText.text = "" + ExpManager.Instance.cardPro[cardList.Length - 1].engName;
            cardList[cardList.Length - 1].explanationText.text = "" + ExpManager.Instance.ReturnCardInfo(cardList.Length - 1, false);

            for (int i = 0; i < skinCardList.Length; i++)
            {
                if (skinCardList[i].titleText != null)
                {
                    skinCardList[i].titleText.text = "" + ExpManager.Instance.skinPro[i].engName;
                    skinCardList[i].explanationText.text = "" + ExpManager.Instance.ReturnSkinCardInfo(i);
                }
            }
        }
    }
    

    /// <summary>
    /// Passes the card straight to ExpManager without changing cardLevel or refreshing any text.
    /// </summary>
    public void UpgradeCard(int cardNum)
    {
        ExpManager.Instance.IncreaseCardAbility(cardNum);
    }

    /// <summary>
    /// Counts the gold label up in equal steps sized from the first frame's unscaledDeltaTime,
    /// which takes about one second at a steady frame rate. With 500 gold at 0.02 s per frame, each
    /// step is 10, so about 50 frames. The label is then set to the exact total and the gold is
    /// added. If sumOfStageGold is 0, the loop is skipped.
    /// </summary>
    IEnumerator IncreaseMoneyAnimation(bool first, int multipleNum)
    {
        if (first)
        {
            cantClick = true;

            double tempGold = 0;
            double increaseGoldAmount = sumOfStageGold * Time.unscaledDeltaTime * multipleNum;

            while (tempGold < sumOfStageGold * multipleNum)
            {
                result_getGoldText.text = "" + tempGold.ToString("0");
                tempGold = tempGold + increaseGoldAmount;
                yield return null;
            }
            result_getGoldText.text = "" + (sumOfStageGold * multipleNum).ToString("0");
            DataManager.Instance.currentGold = DataManager.Instance.currentGold + sumOfStageGold * multipleNum;

            cantClick = false;
        }

        else
        {
            // The bonus pass counts from the base amount up to base × (multipleNum + 1) but adds
            // only base × multipleNum, since the base was credited by the first pass. With 500 and
            // a bonus of 3, the label runs from 500 to 2000 and 1500 is added.
            cantClick = true;

            double tempGold = sumOfStageGold;
            double increaseGoldAmount = sumOfStageGold * Time.unscaledDeltaTime * multipleNum;

            while (tempGold < sumOfStageGold * (multipleNum + 1))
            {
                result_getGoldText.text = "" + tempGold.ToString("0");
                tempGold = tempGold + increaseGoldAmount;
                yield return null;
            }
            result_getGoldText.text = "" + (sumOfStageGold * (multipleNum + 1)).ToString("0");
            DataManager.Instance.currentGold = DataManager.Instance.currentGold + sumOfStageGold * multipleNum;

            cantClick = false;
        }
    }

    /// <summary>
    /// The reward coroutines start before timeScale is set to 0; they keep running because they use
    /// unscaled time. The saved time scale is restored when the farm scene is loaded.
    /// </summary>
    public void ShowResultPanel()
    {
        bossExplanationText.enabled = false;

        SetResultPanel();

        tempTimescale = Time.timeScale;
        Time.timeScale = 0f;
        resultPanel.SetActive(true);

        resultTween.OpenCloseObjectAnimation();
    }

    /// <summary>
    /// Slides the map icon right at 50 units per scaled second until its x reaches -140 + 70 ×
    /// waveNum; wave 2 stops at 0.
    /// </summary>
    IEnumerator MoveAhriMapIcon()
    {
        while (ahriMapIcon.anchoredPosition.x < (-140f + (waveNum * 70f)))
        {
            ahriMapIcon.anchoredPosition += Vector2.right * Time.deltaTime * 50f;
            yield return null;
        }
    }

    /// <summary>
    /// Heals HP × regenHP at once and then every scaled second, clamped at HP. With HP 200 and
    /// regenHP 0.01, that is 2 per second.
    /// </summary>
    IEnumerator RegenerationHP()
    {
        while (true)
        {
            currentHp += HP * ExpManager.Instance.regenHP;
            if (currentHp >= HP)
            {
                currentHp = HP;
            }
            ResetHPBar();
            CheckHpWithFace();
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Skipped once dead. TakeDamage draws the zero value before AhriDie sets ahriDie.
    /// </summary>
    public void ResetHPBar()
    {
        if (ahriDie)
        {
            return;
        }
        else
        {
            hpBar.fillAmount = (float)(currentHp / HP);
            hpText.text = currentHp.ToString("0") + "/" + HP.ToString("0");
        }
    }

    /// <summary>
    /// Cooldown is the base time × (1 - skillCoolTimeReduce); 10 s with 0.2 gives 8 s. The overlay
    /// is reset to full height before the timer shrinks it.
    /// </summary>
    public void UseSkill(int skillNum)
    {
        SkillEffect(skillNum);

        skillCoolTimeImage[skillNum].transform.localScale = Vector3.one;
        skillButton[skillNum].interactable = false;
        StartCoroutine(skillCoolTimer(skillCoolTime[skillNum] * (1f - ExpManager.Instance.skillCoolTimeReduce), skillNum));
    }
    
    /// <summary>
    /// Runs on scaled time, so a pause freezes cooldowns. The overlay's y scale is remaining/total.
    /// A zero cooldown skips the loop, so the ratio is never divided by zero.
    /// </summary>
    IEnumerator skillCoolTimer(float timer, int skillNum)
    {
        float coolTime = timer;

        while (timer > 0f)
        {
            timer = timer - Time.deltaTime;
            if (timer < 0f)
            {
                timer = 0f;
            }
            skillCoolTimeImage[skillNum].transform.localScale = (new Vector3(1f, timer / coolTime, 1f));
            yield return null;
        }
        skillButton[skillNum].interactable = true;
    }

    /// <summary>
    /// Skill 0 places Q one unit right and enables it. Skill 1 fires three foxfires 0.2 s apart, or
    /// five when currentSkinNum is 9. Skill 2 runs the E shield and heal, and skill 3 runs R.
    /// </summary>
    void SkillEffect(int skillNum)
    {
        switch (skillNum)
        {
            case 0:
                ahriAnimator.SetTrigger("Q");
                Q.transform.position = ahri.transform.position + Vector3.right;
                Q.SetActive(true);
                break;
            case 1:
                if (DataManager.Instance.currentSkinNum == 9)
                {
                    StartCoroutine(SkillWControl(5, 0.2f));
                }
                else
                {
                    StartCoroutine(SkillWControl(3, 0.2f));
                }
                break;
            case 2:
                SoundManager.Instance.ESound();
                SkillE();
                break;
            case 3:
                SoundManager.Instance.RSound();
                StartCoroutine(SkillR());
                break;
        }
    }

    IEnumerator SkillWControl(int num, float timer)
    {
        for (int i = 0; i < num; i++)
        {
            SpawnW();
            yield return new WaitForSeconds(timer);
        }
    }

    /// <summary>
    /// Uses a pooled object placed one unit right of the character. If the pool returns null, that
    /// shot is skipped.
    /// </summary>
    void SpawnW()
    {
        GameObject W = ObjectPooler.current.GetPooledFoxfire();

        if (W == null) return;

        W.transform.position = ahri.transform.position + Vector3.right;
        W.transform.rotation = Quaternion.identity;
        W.SetActive(true);
    }

    /// <summary>
    /// The shield lasts E_durationTime seconds of scaled time, and the particle is restarted from
    /// the start. The heal is AP × E_healRateByAP × (1 + increaseE): AP 30, rate 1 and 0.5 give 45,
    /// clamped at HP.
    /// </summary>
    void SkillE()
    {
        EShieldGB.SetActive(true);
        EShieldState = true;
        Invoke("DisableEShield", ExpManager.Instance.E_durationTime);

        E.Stop();
        E.Play();
        currentHp += AP * ExpManager.Instance.E_healRateByAP * (1f + ExpManager.Instance.increaseE);
        if (currentHp >= HP)
        {
            currentHp = HP;
        }
        ResetHPBar();
        CheckHpWithFace();
    }

    void DisableEShield()
    {
        EShieldGB.SetActive(false);
        EShieldState = false;
    }

    /// <summary>
    /// Stops any pending StopMotion so it cannot reset the speed to idle in the middle of R. R
    /// doubles the animation speed and dashes for 1 × (1 + increaseR) seconds, then restores the
    /// speed.
    /// </summary>
    IEnumerator SkillR()
    {
        if(stopMotionCor != null)
        {
            StopCoroutine(stopMotionCor);
        }
        ahriAnimator.speed = idleAhriAnimSpeed * 2f;
        R.SetActive(true);
        isR = true;
        ahriController.DashForward();

        yield return new WaitForSeconds(1f * (1 + ExpManager.Instance.increaseR));
        ahriAnimator.speed = idleAhriAnimSpeed;
        R.SetActive(false);
        isR = false;
    }

    /// <summary>
    /// Takes a pooled text and returns if none is free. The y position is scaled by a random
    /// 0.7–1.3, so positions near y = 0 barely move. A critical hit shows damage ×
    /// (criticalAdditionalDamage + 2): 100 with 0.5 shows 250.
    /// </summary>
    public void ShowDamageText(double damage, Vector3 position, bool critical)
    {
        GameObject hitTextObject = ObjectPooler.current.GetPooledText();
        if (hitTextObject == null) return;

        hitTextObject.transform.position = new Vector3(position.x, position.y * UnityEngine.Random.Range(0.7f, 1.3f), position.z);
        hitTextObject.transform.rotation = Quaternion.identity;

        if (critical)
        {
            hitTextObject.GetComponentInChildren<Text>().color = criticalColor;
            hitTextObject.GetComponentInChildren<Text>().text = "" + (damage * (ExpManager.Instance.criticalAdditionalDamage + 2f)).ToString("0");
        }
        else
        {
            hitTextObject.GetComponentInChildren<Text>().color = Color.white;
            hitTextObject.GetComponentInChildren<Text>().text = "" + damage.ToString("0");
        }
        hitTextObject.SetActive(true);
    }

    /// <summary>
    /// Unscaled time lets the shake finish even when timeScale is 0.
    /// </summary>
    IEnumerator ShakeCamera()
    {
        float tempShakeDuration = shakeDuration;

        while (tempShakeDuration > 0f)
        {
            mainCameraTransform.localPosition = originalPos + UnityEngine.Random.insideUnitSphere * shakeAmount;

            tempShakeDuration -= Time.unscaledDeltaTime * decreaseFactor;
            yield return null;
        }
        // Restores the rest position saved in Awake, so the offsets leave no drift, even when
        // shakes overlap.
        mainCameraTransform.localPosition = originalPos;
    }

    /// <summary>
    /// Each hit is rolled between 70% and 130% of damage, then DP is subtracted, and the loss is
    /// never below 1% of HP. Damage 50 rolled to 40 with DP 10 removes 30, or 15 under a 0.5
    /// shield. Even a damage of 0 removes HP × 0.01. Only positive damage freezes the animation and
    /// shakes the camera.
    /// </summary>
    public void TakeDamage(double damage)
    {
        if (invincible)
            return;

        if(damage > 0)
        {
            stopMotionCor = StartCoroutine(StopMotion());
            StartCoroutine(ShakeCamera());
        }
        if(!EShieldState)
        {
            currentHp = currentHp - Math.Max(UnityEngine.Random.Range((float)damage * 0.7f, (float)damage * 1.3f) - DP, HP * 0.01);
        }
        else
        {
            currentHp = currentHp - Math.Max((UnityEngine.Random.Range((float)damage * 0.7f, (float)damage * 1.3f) - DP) * (1 - ExpManager.Instance.E_damageDown), HP * 0.01);
        }
        // On death, the bar is drawn at zero and the method returns before the hurt face can
        // start.
        if (currentHp <= 0)
        {
            currentHp = 0;
            ResetHPBar();
            AhriDie();
            return;
        }
        // Only one hurt-face coroutine runs at a time; later hits during the 1.5 s do not restart
        // it.
        if(!attackedFace)
        {
            StartCoroutine(DamagedFace());
            attackedFace = true;
        }
        ResetHPBar();
    }

    /// <summary>
    /// Picks a random hurt face from index 2 up, then after 1.5 s of scaled time returns to the
    /// health-based face.
    /// </summary>
    IEnumerator DamagedFace()
    {
        ahri_eye.sprite = ahri_eyeSprite[UnityEngine.Random.Range(2, ahri_eyeSprite.Length)];

        yield return new WaitForSeconds(1.5f);
        attackedFace = false;
        CheckHpWithFace();
    }

    /// <summary>
    /// deadCount rises by 1 per death, up to 25. Every enemy is told to stop, the loss visual is
    /// set, and the result panel opens after 3 s of scaled time.
    /// </summary>
    void AhriDie()
    {
        DataManager.Instance.deadCount++;
        if (DataManager.Instance.deadCount > 25)
            DataManager.Instance.deadCount = 25;

        SoundManager.Instance.AhriDeadSound();

        // Also stops regeneration, portal spawning, hit-freeze, camera shake and cooldown timers on
        // this object, so the animator speed and the camera are reset by hand below.
        StopAllCoroutines();
        ahriController.StopAllCoroutines();
        mainCameraTransform.localPosition = originalPos;
        ahriAnimator.speed = idleAhriAnimSpeed;
        R.SetActive(false);
        isR = false;
        ahri_normal.SetActive(false);
        ahri_die.SetActive(true);
        ahri_shadow.SetActive(false);
        ahriCollider.enabled = false;
        kncokbackCollider.enabled = false;
        ahriDie = true;

        Enemy[] temp = FindObjectsOfType<Enemy>() as Enemy[];
        for (int i = 0; i < temp.Length; i++)
        {
            temp[i].AhriDieAndStopWorking();
        }

        SetResultVisual(false);
        Invoke("ShowResultPanel", 3f);

        //Start Tween UI
        mainUITween[0].OpenCloseObjectAnimation();
        mainUITween[1].OpenCloseObjectAnimation();

        clear = false;
    }

    /// <summary>
    /// A 0.2 s hit freeze of the animator on scaled time.
    /// </summary>
    IEnumerator StopMotion()
    {
        ahriAnimator.speed = 0f;
        yield return new WaitForSeconds(0.2f);
        ahriAnimator.speed = idleAhriAnimSpeed;
    }

    /// <summary>
    /// Escape opens the options panel found by name, except after a clear, during loading or after
    /// death.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown("escape")&& !clear&& !LoadingPanelController.isLoading && !ahriDie)
        {
            GameObject.Find("OptionController").GetComponent<OptionController>().OpenOptionPanel();
        }
    }

    /// <summary>
    /// The first call saves the time scale, pauses and shows the exit panel; the next call restores
    /// the time scale if the game is still paused. escape flips on every call, even when neither
    /// branch runs.
    /// </summary>
    public void ExitGameControl()
    {
        if (!escape && Time.timeScale != 0f)
        {
            tempTimescale = Time.timeScale;
            Time.timeScale = 0f;
            exitPanel.SetActive(true);
        }
        else if (escape && Time.timeScale == 0f)
        {
            Time.timeScale = tempTimescale;
        }

        SoundManager.Instance.ClickSound();
        escape = !escape;
    }

    public void Exit()
    {
        SaveAndLoad.Instance.ExitGame();
    }

    /// <summary>
    /// Starts a grow-in for a newly spawned enemy.
    /// </summary>
    public void SpawnedEnemyGrowupAnim(GameObject spawnEnemy)
    {
        StartCoroutine(SpawnedEnemyAnimation(spawnEnemy));
    }

    /// <summary>
    /// Over about 0.5 s of scaled time (rate 2 per second), scales the enemy from flat to full
    /// height while raising it from y = -1 to its spawn height.
    /// </summary>
    IEnumerator SpawnedEnemyAnimation(GameObject spawnEnemy)
    {
        Vector3 startScale = new Vector3(1f, 0f, 1f);
        Vector3 destScale = new Vector3(1f, 1f, 1f);

        Vector3 startPos = new Vector3(spawnEnemy.transform.position.x, -1f, spawnEnemy.transform.position.z);
        Vector3 destPos = new Vector3(spawnEnemy.transform.position.x, spawnEnemy.transform.position.y, spawnEnemy.transform.position.z);

        float lerpVal = 0f;

        while (lerpVal < 1f)
        {
            spawnEnemy.transform.localScale = Vector3.Lerp(startScale, destScale, lerpVal);
            spawnEnemy.transform.position = Vector3.Lerp(startPos, destPos, lerpVal);

            lerpVal = lerpVal + Time.deltaTime * 2f;
            yield return null;
        }
    }

    /// <summary>
    /// Title and explanation texts for one normal card, indexed like ExpManager.cardPro.
    /// </summary>
    [Serializable]
    public class CardList
    {
        public Text titleText;
        public Text explanationText;
    }

    /// <summary>
    /// Title and explanation texts for one skin card, indexed like ExpManager.skinPro.
    /// </summary>
    [Serializable]
    public class SkinCardList
    {
        public Text titleText;
        public Text explanationText;
    }

	/// <summary>
	/// One theme's sprite set, chosen by SelectTheme and applied by BGChanger.
	/// </summary>
	[System.Serializable]
	public class BGSprite
	{
		public Sprite floorSprite;
        public Sprite skySprite;
        public Sprite bgType0Sprite;
        public Sprite bgType1Sprite;
        public Sprite bgType2Sprite;
        public Sprite bgType3Sprite;
        public Sprite bgType4Sprite;
    }

    /// <summary>
    /// Possible death sprites for one skin; Awake picks one of them at random.
    /// </summary>
    [System.Serializable]
    public class AhriDeadSkinSprite
    {
        public Sprite[] ahriDeadSprite;
    }
}
