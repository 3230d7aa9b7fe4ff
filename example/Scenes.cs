/*
 * Registers the three scene builders with Host and holds what the scenes share: the font, the
 * managers built by Splash, the camera, the loading panel and the options panel. Splash is the
 * scene Program loads first, and it alone builds the managers. Managers sets only inspector-style
 * data: 25 card entries, 12 skin entries, two audio sources and named clips.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes as Unity's scene files would hold them: objects, components, inspector values and
/// button wiring, and nothing of the game's logic.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// One Font instance is shared by every component given Arial, in all scenes.
    /// </summary>
    public static readonly Font Arial = new Font("Arial");

    public static void Register()
    {
        // These names are the ones Program.Main and the farm's rift button pass to scene loading.
        Host.RegisterScene("splash", Splash);
        Host.RegisterScene("farm", Farm);
        Host.RegisterScene("stage", Stage);
    }

    static void Splash()
    {
        Managers();
        Make.Obj("SplashController").AddComponent<SplashController>();
    }

    // The managers that live on across scenes.
    public static void Managers()
    {
        Make.Obj("DataManager").AddComponent<DataManager>();
        Make.Obj("SaveAndLoad").AddComponent<SaveAndLoad>();

        ExpManager exp = Make.Obj("ExpManager").AddComponent<ExpManager>();
        exp.arialFont = Arial;
        // 25 entries, each with Korean, English and Chinese names, an increase amount and a max
        // level, the same count as the normal cards that Levelup builds; the last two are
        // identical, with amount 0 and max level 9999.
        exp.cardPro = new[]
        {
            Card("공격력", "Attack damage", "普攻傷害", 0.05f, 10),
            Card("치명타 확률", "Critical rate", "暴擊機率", 0.05f, 10),
            Card("치명타 피해", "Critical damage", "暴擊傷害", 0.1f, 10),
            Card("주문력", "Ability power", "魔法傷害", 0.05f, 10),
            Card("쿨타임 감소", "Skill cooltime", "技能冷卻時間", 0.05f, 8),
            Card("체력", "Health", "生命", 0.05f, 10),
            Card("재생", "Regenerate", "每秒恢復", 0.005f, 10),
            Card("방어력", "Armor", "護甲", 0.05f, 10),
            Card("이동속도", "Speed", "速度", 0.05f, 10),
            Card("넉백 저항", "Knockback resistance", "擊退抗性", 0.05f, 10),
            Card("미니언 골드", "Minion gold", "士兵金幣", 0.1f, 10),
            Card("경험치", "Experience", "经验", 0.1f, 10),
            Card("포로 2마리 획득", "Get 2 Poro", "獲得2隻普羅", 0f, 5),
            Card("포로 골드 생산량", "Poro gold production", "普羅金幣生產量", 0.1f, 10),
            Card("정조준 일격", "Trueshot Barrage", "精準彈幕", 0.1f, 10),
            Card("무지개", "Rainbow", "終極閃光", 0.1f, 10),
            Card("벤시", "Venshi", "稜光障壁", 0.1f, 10),
            Card("지옥화염폭탄", "Mega inferno bomb", "發射巨型炸彈", 0.1f, 10),
            Card("돌맹이", "Stone", "石頭", 0.1f, 10),
            Card("현혹의 구슬", "Orb of Deception", "欺詐寶珠", 0.1f, 10),
            Card("여우불", "Foxfire", "魅火", 0.1f, 10),
            Card("매혹", "Charm", "傾城", 0.1f, 10),
            Card("혼령질주", "Spirit Rush", "飛仙", 0.1f, 10),
            Card("자러갈꺼임", "Zzz", "Zzz", 0f, 9999),
            Card("자러갈꺼임", "Zzz", "Zzz", 0f, 9999),
        };
        exp.skinPro = new ExpManager.SkinCardPorperty[12];
        for (int i = 0; i < exp.skinPro.Length; i++)
        {
            // 12 entries, the same count as Ahri's skins; index 0 gets 0.05 and the rest 0.1, and
            // each name carries its index, such as "Skin 3".
            exp.skinPro[i] = new ExpManager.SkinCardPorperty { korName = "스킨 " + i, engName = "Skin " + i, chtdName = "皮膚 " + i, increaseAmount = i == 0 ? 0.05f : 0.1f };
        }

        GameObject soundObject = Make.Obj("SoundManager");
        SoundManager sound = soundObject.AddComponent<SoundManager>();
        // Both sources sit on the manager's own object; the first added is BGM and the second SFX.
        sound.BGMSource = soundObject.AddComponent<AudioSource>();
        sound.SFXSource = soundObject.AddComponent<AudioSource>();
        Make.Clips(sound, 2);
        // Set after Clips, which gave this array two clips, so it ends up with five.
        sound.stageBGMClip = new[] { Make.Clip("stageBGM1"), Make.Clip("stageBGM2"), Make.Clip("stageBGM3"), Make.Clip("stageBGM4"), Make.Clip("stageBGM5") };

        Make.Obj("AdsManager").AddComponent<AdsManager>();
        Make.Obj("GPGSManager").AddComponent<GPGSManager>();
    }

    static ExpManager.CardProperty Card(string kor, string eng, string chtd, float amount, int maxLevel)
    {
        // Maps the positional arguments onto the CardProperty fields.
        return new ExpManager.CardProperty { korName = kor, engName = eng, chtdName = chtd, increaseAmount = amount, maxLevel = maxLevel };
    }

    static Camera MainCamera(Transform parent, float x)
    {
        GameObject camera = Make.Obj("Main Camera", parent, x);
        camera.tag = "MainCamera";
        // The mask is one bit at the "Touch" layer's index: layer 8 would give 1 << 8 = 256.
        camera.AddComponent<TouchInput>().touchInputMask = 1 << LayerMask.NameToLayer("Touch");
        // The Camera is added after TouchInput and is what the method returns.
        return camera.AddComponent<Camera>();
    }

    static LoadingPanelController LoadingPanel(Transform canvas)
    {
        LoadingPanelController loading = Make.Obj("LoadingPanel", canvas).AddComponent<LoadingPanelController>();
        // Both halves get a 0.5 second tween and, though Make.Panel creates them inactive, are
        // switched on, so the loading panel starts shown.
        loading.topTween = Make.Panel("LoadingTop", loading.transform, 0.5f);
        loading.bottomTween = Make.Panel("LoadingBottom", loading.transform, 0.5f);
        loading.topTween.gameObject.SetActive(true);
        loading.bottomTween.gameObject.SetActive(true);
        return loading;
    }

    // The options panel of the farm and the stage, with its help pages.
    static OptionController Options(Transform canvas)
    {
        OptionController option = Make.Obj("OptionController", canvas).AddComponent<OptionController>();
        option.arialFont = Arial;
        option.onSprite = Make.Sprite("on");
        option.offSprite = Make.Sprite("off");
        // The option button sits on the canvas, outside the panel it opens.
        Make.Button("OptionButton", canvas, option.OpenOptionPanel);

        option.optionTween = Make.Panel("OptionPanel", canvas);
        option.optionPanel = option.optionTween.gameObject;
        Transform panel = option.optionPanel.transform;
        option.settingText = Make.Text("SettingText", panel);
        Make.Button("OptionCloseButton", panel, option.CloseOptionPanel);
        // Images and texts go on the buttons' own objects; BGMButton passes true and SFXButton
        // false to ChangeSoundState.
        option.bgmImage = Make.Button("BGMButton", panel, () => option.ChangeSoundState(true)).gameObject.AddComponent<Image>();
        option.sfxImage = Make.Button("SFXButton", panel, () => option.ChangeSoundState(false)).gameObject.AddComponent<Image>();
        option.helpText = Make.Button("HelpButton", panel, option.OpenHelpPanel).gameObject.AddComponent<Text>();
        option.rankText = Make.Button("RankButton", panel, option.ClickRankButton).gameObject.AddComponent<Text>();
        // giveupButton stores the GameObject, and its Text is added to that same object.
        option.giveupButton = Make.Button("GiveupButton", panel, option.ClickGiveUpButton).gameObject;
        option.giveupText = option.giveupButton.AddComponent<Text>();
        option.facebookText = Make.Text("FollowText", panel);
        // The two follow buttons differ only in the flag they pass.
        Make.Button("FollowButton1", panel, () => option.ClickFacebookButton(true));
        Make.Button("FollowButton2", panel, () => option.ClickFacebookButton(false));

        option.helpTween = Make.Panel("HelpPanel", canvas);
        option.helpPanel = option.helpTween.gameObject;
        Transform help = option.helpPanel.transform;
        option.helpPanelTitleText = Make.Text("HelpPanelTitle", help);
        option.helpImage = Make.Image("HelpImage", help);
        option.helpTitleText = Make.Text("HelpTitle", help);
        option.helpExplanationText = Make.Text("HelpExplanation", help);
        // Seven help sprites named "help0" to "help6"; the next button passes true and the
        // previous button false to ChangeHelpPage.
        option.helpSprite = new Sprite[7];
        for (int i = 0; i < option.helpSprite.Length; i++) option.helpSprite[i] = Make.Sprite("help" + i);
        Make.Button("HelpNextButton", help, () => option.ChangeHelpPage(true));
        Make.Button("HelpPrevButton", help, () => option.ChangeHelpPage(false));
        Make.Button("HelpCloseButton", help, option.CloseHelpPanel);
        return option;
    }
}
