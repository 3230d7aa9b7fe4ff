/*
 * Drives the settings and help overlays. It localises the button labels at Start, opens and closes
 * the settings panel with a tween, and toggles music and effect sound. It also pages through a
 * seven-page help panel and handles the give-up, rank and social-page buttons.
 * SaveAndLoad.languageNum chooses the text: 1 and 2 select their own strings and any other value
 * falls back to English. In the stage scene, opening the settings panel stores Time.timeScale in
 * tempTimescale and sets it to 0, and closing restores it, so opens and closes must come in pairs.
 * Sound state lives in DataManager and is applied to SoundManager's two audio sources.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OptionController : MonoBehaviour
{
    public GameObject optionPanel;
    public GameObject giveupButton;
    public Image bgmImage;
    public Image sfxImage;
    public Sprite onSprite;
    public Sprite offSprite;
    public GameObject helpPanel;
    public Image helpImage;
    public Text helpTitleText;
    public Text helpExplanationText;
    public Sprite[] helpSprite;
    /// <summary>
    /// Current help page, kept within 0 to 6 by ChangeHelpPage and reset to 0 whenever the help
    /// panel opens.
    /// </summary>
    int helpPageNum = 0;
    /// <summary>
    /// Time scale saved when the settings panel pauses the stage; CloseOptionPanel puts it back.
    /// </summary>
    float tempTimescale = 1;
    public Text settingText;
    public Text helpText;
    public Text rankText;
    public Text giveupText;
    public Text facebookText;
    public Text helpPanelTitleText;
    public EasyTween optionTween;
    public EasyTween helpTween;
    public Font arialFont;
    /// <summary>
    /// Labels are localised only here, so a later change of languageNum does not update them.
    /// </summary>
    void Start() {
        SetLanguage();
    }
    /// <summary>
    /// Language 2 also switches every label to arialFont before writing its text. Language 1 and
    /// the default branch keep whatever font the labels already have.
    /// </summary>
    void SetLanguage() {
        if (SaveAndLoad.languageNum == 1) {
            settingText.text = "설정";
            helpText.text = "도움말";
            rankText.text = "랭크";
            giveupText.text = "포기";
            facebookText.text = "팔로우하시고 묘한게임들을 찾아보세요 :)";
            helpPanelTitleText.text = "도움말";
        } else if (SaveAndLoad.languageNum == 2) {
            settingText.font = arialFont;
            helpText.font = arialFont;
            rankText.font = arialFont;
            giveupText.font = arialFont;
            facebookText.font = arialFont;
            helpPanelTitleText.font = arialFont;
            settingText.text = "設定";
            helpText.text = "說明";
            rankText.text = "等級";
            giveupText.text = "放棄";
            facebookText.text = "尋找更多的遊戲 :)";
            helpPanelTitleText.text = "說明";
        } else {
            settingText.text = "Setting";
            helpText.text = "Help";
            rankText.text = "Rank";
            giveupText.text = "Give up";
            facebookText.text = "Follow to seek out more games :)";
            helpPanelTitleText.text = "Help";
        }
    }
    public void OpenOptionPanel() {
        // Returning while Time.timeScale is already 0 stops a second open, or another pause, from
        // overwriting tempTimescale with 0, which closing would then restore and leave the game
        // frozen. The panel also stays locked until the stage tutorial is cleared.
        if (!DataManager.Instance.stageTutorialClear || Time.timeScale == 0) {
            return;
        } else {
            optionTween.OpenCloseObjectAnimation();
            SoundManager.Instance.ClickSound();
            // Refreshes the toggle icons from DataManager's flags so they match the stored state
            // each time the panel opens.
            SetSoundButton();
            // In the farm, time keeps running and the give-up button is hidden. In the stage, time
            // is paused and give-up is offered. In any other scene the tween and click sound still
            // play, but optionPanel is not activated here.
            if (SceneManager.GetActiveScene().name == "farm") {
                optionPanel.SetActive(true);
                giveupButton.SetActive(false);
            }
            else if (SceneManager.GetActiveScene().name == "stage") {
                tempTimescale = Time.timeScale;
                Time.timeScale = 0;
                optionPanel.SetActive(true);
                giveupButton.SetActive(true);
            }
        }
    }
    public void CloseOptionPanel() {
        optionTween.OpenCloseObjectAnimation();
        SoundManager.Instance.ClickSound();
        // Only the stage scene paused time, so only it restores tempTimescale; the farm branch has
        // nothing to undo.
        if (SceneManager.GetActiveScene().name == "farm") {
           
        }
        else if (SceneManager.GetActiveScene().name == "stage") {
            Time.timeScale = tempTimescale;
        }
    }
    void SetSoundButton() {
        if (DataManager.Instance.bgmOff == false) {
            bgmImage.sprite = onSprite;
        }
        else {
            bgmImage.sprite = offSprite;
        }
        if (DataManager.Instance.sfxOff == false) {
            sfxImage.sprite = onSprite;
        }
        else {
            sfxImage.sprite = offSprite;
        }
    }
    /// <summary>
    /// Passing true toggles the music channel and false the effects channel. Each press flips the
    /// DataManager flag, sets the matching source's volume to 0 or 1 and swaps the icon, so flag,
    /// volume and sprite stay in step. For example, with sfxOff false, calling with false sets
    /// sfxOff to true, SFXSource volume to 0 and the icon to the off sprite.
    /// </summary>
    public void ChangeSoundState(bool bgm) {
        if (bgm) {
            if (DataManager.Instance.bgmOff == false) {
                DataManager.Instance.bgmOff = true;
                SoundManager.Instance.BGMSource.volume = 0;
                bgmImage.sprite = offSprite;
            }
            else {
                DataManager.Instance.bgmOff = false;
                SoundManager.Instance.BGMSource.volume = 1;
                bgmImage.sprite = onSprite;
            }
        }
        else {
            if (DataManager.Instance.sfxOff == false) {
                DataManager.Instance.sfxOff = true;
                SoundManager.Instance.SFXSource.volume = 0;
                sfxImage.sprite = offSprite;
            }
            else {
                DataManager.Instance.sfxOff = false;
                SoundManager.Instance.SFXSource.volume = 1;
                sfxImage.sprite = onSprite;
            }
        }
    }
    /// <summary>
    /// Always opens on page 0, so the next arrow press steps from page 0.
    /// </summary>
    public void OpenHelpPanel() {
        helpTween.OpenCloseObjectAnimation();
        helpPageNum = 0;
        SetHelpPage(0);
        SoundManager.Instance.ClickSound();
        helpPanel.SetActive(true);
    }
    /// <summary>
    /// Only hides the panel; helpPageNum keeps its value until the next open resets it.
    /// </summary>
    public void CloseHelpPanel() {
        helpTween.OpenCloseObjectAnimation();
        SoundManager.Instance.ClickSound();
        helpPanel.SetActive(false);
    }
    /// <summary>
    /// Pages wrap in both directions over 0 to 6: next from 6 goes to 0, and previous from 0 goes
    /// to 6. The bound 6 is fixed here, so helpSprite needs at least seven entries and SetHelpPage
    /// needs a case for each page.
    /// </summary>
    public void ChangeHelpPage(bool next) {
        SoundManager.Instance.ClickSound();
        if (next) {
            helpPageNum++;
            if (helpPageNum > 6) {
                helpPageNum = 0;
            }
            SetHelpPage(helpPageNum);
        }
        else {
            helpPageNum--;
            if (helpPageNum < 0) {
                helpPageNum = 6;
            }
            SetHelpPage(helpPageNum);
        }
    }
    /// <summary>
    /// Indexes helpSprite directly, so a pageNum outside the array throws before any text changes.
    /// Each language branch writes a title, an explanation and an image size per page. Pages 0 and
    /// 6 use a 100 by 100 image and pages 1 to 5 use 100 by 136. A pageNum with no case leaves the
    /// previous text and size in place.
    /// </summary>
    void SetHelpPage(int pageNum) {
        helpImage.sprite = helpSprite[pageNum];
        if (SaveAndLoad.languageNum == 1) {
            switch (pageNum) {
                case (0):
                    helpTitleText.text = "목표";
                    helpExplanationText.text = "보스를 처치하고 포로를 구출하세요!";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 100);
                    break;
                case (1):
                    helpTitleText.text = "할퀴기";
                    helpExplanationText.text = "적과 부딪히면 공격력의 100% 피해를 입힙니다.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (2):
                    helpTitleText.text = "현혹의 구슬";
                    // Ratios are stored as fractions and shown as whole percentages: a QRatio of
                    // 0.75 prints as 75, and 0.333 prints as 33.
                    helpExplanationText.text = "구슬이 왕복하며 주문력의 " + (ExpManager.Instance.QRatio * 100).ToString("0") + "% 피해를 입힙니다.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (3):
                    helpTitleText.text = "여우불";
                    helpExplanationText.text = "여우불을 발사합니다.\n여우불 하나 당 주문력의 " + (ExpManager.Instance.WRatio * 100).ToString("0") + "% 피해를 입힙니다.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (4):
                    helpTitleText.text = "매혹";
                    // E_healRateByAP and E_damageDown are scaled by 100 like the other ratios.
                    // E_durationTime uses the format 0.#, so 3 prints as 3 and 2.5 as 2.5.
                    helpExplanationText.text = "주문력의 " + (ExpManager.Instance.E_healRateByAP * 100).ToString("0") + "% 만큼 체력을 회복합니다.\n" + ExpManager.Instance.E_durationTime.ToString("0.#") + "초 동안 입는 피해가 " + (ExpManager.Instance.E_damageDown * 100).ToString("0") + "% 감소합니다";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (5):
                    helpTitleText.text = "혼령 질주";
                    helpExplanationText.text = "전방으로 질주하며 모든 투사체를 파괴합니다.\n질주하는 동안 넉백을 당하지 않습니다.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (6):
                    helpTitleText.text = "마법 공학 포탈";
                    helpExplanationText.text = "낮은 확률로 마법 공학 포탈이 등장합니다.\n포탈을 눌러 무작위 아군의 지원을 받으세요!";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 100);
                    break;
            }
        }
        else if (SaveAndLoad.languageNum == 2) {
            // The help text fonts are switched only in this branch; other languages leave them as
            // they were.
            helpTitleText.font = arialFont;
            helpExplanationText.font = arialFont;
            switch (pageNum) {
                case (0):
                    helpTitleText.text = "擊敗";
                    helpExplanationText.text = "擊敗boss並拯救普羅!";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 100);
                    break;
                case (1):
                    helpTitleText.text = "抓";
                    helpExplanationText.text = "100%普攻傷害.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (2):
                    helpTitleText.text = "幻玉";
                    helpExplanationText.text = "造成 " + (ExpManager.Instance.QRatio * 100).ToString("0") + "% 的魔法傷害.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (3):
                    helpTitleText.text = "魅火";
                    helpExplanationText.text = "魅火對附近敵人造成傷害.\n每股造成 " + (ExpManager.Instance.WRatio * 100).ToString("0") + "% 魔法傷害.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (4):
                    helpTitleText.text = "傾城";
                    helpExplanationText.text = "恢復 " + (ExpManager.Instance.E_healRateByAP * 100).ToString("0") + "% 能力的生命值.\n並抵擋 " + (ExpManager.Instance.E_damageDown * 100).ToString("0") + "%傷害, 持續 " + ExpManager.Instance.E_durationTime.ToString("0.#") + "秒.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (5):
                    helpTitleText.text = "飛仙";
                    helpExplanationText.text = "阿璃不受砲彈攻擊\n,不被擊退.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (6):
                    helpTitleText.text = "海克斯科技傳送門";
                    helpExplanationText.text = "低機率出現海克斯科技傳送門\n點擊並獲得強力的輔助!";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 100);
                    break;
            }
        }
        else {
            // Any languageNum other than 1 or 2 lands here.
            switch (pageNum) {
                case (0):
                    helpTitleText.text = "Objective";
                    helpExplanationText.text = "Defeat boss and rescue Poro!";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 100);
                    break;
                case (1):
                    helpTitleText.text = "Scratch";
                    helpExplanationText.text = "Deals 100% Attack Damage when you hit an enemy.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (2):
                    helpTitleText.text = "Orb of Deception";
                    helpExplanationText.text = "Send returning orb dealing " + (ExpManager.Instance.QRatio * 100).ToString("0") + "% Magic Damage.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (3):
                    helpTitleText.text = "Foxfire";
                    helpExplanationText.text = "Fire Fox fires to nearest enemy.\nEach Fox fire deals " + (ExpManager.Instance.WRatio * 100).ToString("0") + "% Magic Damage.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (4):
                    helpTitleText.text = "Charm";
                    helpExplanationText.text = "Heal Health equal to " + (ExpManager.Instance.E_healRateByAP * 100).ToString("0") + "% Ability Point.\nDamage reduced by " + (ExpManager.Instance.E_damageDown * 100).ToString("0") + "%for " + ExpManager.Instance.E_durationTime.ToString("0.#") + " seconds.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (5):
                    helpTitleText.text = "Spirit Rush";
                    helpExplanationText.text = "Ahri rushes destroying projectiles.\nWhile rushing, Ahri is immune to knockback.";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 136);
                    break;
                case (6):
                    helpTitleText.text = "Hex-Tech Portal";
                    helpExplanationText.text = "Hex-Tech Portal appears with low probability.\nPress portal to get support from random ally!";
                    helpImage.rectTransform.sizeDelta = new Vector2(100, 100);
                    break;
            }
        }
    }
    /// <summary>
    /// Closes both panels and sets Time.timeScale to 1 rather than tempTimescale, so the result
    /// screen runs at normal speed whatever the speed was before pausing.
    /// </summary>
    public void ClickGiveUpButton() {
        helpPanel.SetActive(false);
        optionPanel.SetActive(false);
        Time.timeScale = 1;
        SoundManager.Instance.ClickSound();
        // GameManager is looked up by object name. If that object is absent, only the panels close
        // and time resumes; otherwise SetResultVisual(false) runs before ShowResultPanel.
        if (GameObject.Find("GameManager") != null) {
            GameObject.Find("GameManager").GetComponent<GameManager>().SetResultVisual(false);
            GameObject.Find("GameManager").GetComponent<GameManager>().ShowResultPanel();
        }
    }
    public void ClickRankButton() {
        SoundManager.Instance.ClickSound();
        // Posting the score is left entirely to GPGSManager.
        GPGSManager.Instance.PostRankScoreToLeaderBoard();
    }
    /// <summary>
    /// quatavia picks which of two fixed pages Application.OpenURL opens in the browser.
    /// </summary>
    public void ClickFacebookButton(bool quatavia) {
        SoundManager.Instance.ClickSound();
        if (quatavia) {
            Application.OpenURL("https://www.facebook.com/example-developer");
        }
        else {
            Application.OpenURL("https://www.facebook.com/example-game-studio/");
        }
    }
}
