/*
 * Keeps one persistent audio object that plays background music and sound effects across scenes
 * through two AudioSources. Awake keeps the first instance across scene loads and destroys later
 * copies, so Instance refers to that first one. Start applies the bgmOff and sfxOff settings as
 * full or zero volume and starts a random farm track. Effects play through PlayOneShot on
 * SFXSource, so they can overlap. Scene changes fade the music out in a coroutine, then start farm
 * music or a stage track chosen by a theme index derived from currentStage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour {
    static SoundManager instance;
    public static SoundManager Instance {
        get { return instance; }
    }

    public AudioSource BGMSource;
    public AudioClip[] farmBGMClip;
    public AudioClip[] stageBGMClip;
    public AudioSource SFXSource;
    public AudioClip clickClip;
    public AudioClip errorClip;
    public AudioClip buyClip;
    public AudioClip successClip;
    public AudioClip[] ahriBasicAttackClip;
    public AudioClip ahriCriticalAttackClip;
    public AudioClip ahriQForwardClip;
    public AudioClip ahriQBackClip;
    public AudioClip[] ahriWClip;
    public AudioClip ahriEClip;
    public AudioClip[] ahriRClip;
    public AudioClip ahriDeadClip;
    public AudioClip[] minionShootClip;
    public AudioClip[] projectileDamagedClip;
    public AudioClip[] minionDeadClip;
    public AudioClip bossDeadClip;
    public AudioClip stageClearClip;
    public AudioClip cardSelectClip;
    public AudioClip wearClip;
    public AudioClip warningClip;
    public AudioClip[] porogoldClip;
    public AudioClip enterStageClip;
    public AudioClip eatCookieClip;
    public AudioClip poroDigClip;
    public AudioClip portal_gateClip;
    public AudioClip portal_ezrealClip;
    public AudioClip portal_malphiteClip;
    public AudioClip portal_ziggsClip;
    public AudioClip portal_venshiClip;
    public AudioClip kasus_spawnClip;
    public AudioClip showCardClip;

    /// <summary>
    /// The first SoundManager to wake becomes the instance and is kept across scene loads; any copy
    /// that wakes later destroys its own GameObject.
    /// </summary>
    void Awake() {
        if(instance == null) {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        } else {
            DestroyObject(gameObject);
        }
    }

    // Use this for initialization
    void Start() {
        SetSoundONOFF();
        PlayFarmSound();
    }

    /// <summary>
    /// Muting works by setting volume to 0 rather than stopping the sources.
    /// </summary>
    void SetSoundONOFF() {
        if(DataManager.Instance.bgmOff == false) {
            BGMSource.volume = 1f;
        } else {
            BGMSource.volume = 0f;
        }

        if(DataManager.Instance.sfxOff == false) {
            SFXSource.volume = 1f;
        } else {
            SFXSource.volume = 0f;
        }
    }

    public void ClickSound() {
        SFXSource.PlayOneShot(clickClip);
    }

    public void ErrorSound() {
        SFXSource.PlayOneShot(errorClip);
    }

    public void BuySound() {
        SFXSource.PlayOneShot(buyClip);
    }

    public void SuccessSound() {
        SFXSource.PlayOneShot(successClip);
    }

    /// <summary>
    /// Integer Random.Range excludes its upper bound, so any index from 0 to Length - 1 can be
    /// picked. Each clip array used this way must hold at least one clip.
    /// </summary>
    public void AhriBasicAttackSound() {
        SFXSource.PlayOneShot(ahriBasicAttackClip[Random.Range(0, ahriBasicAttackClip.Length)]);
    }

    public void AhriCriticalAttackSound() {
        SFXSource.PlayOneShot(ahriCriticalAttackClip);
    }

    public void QForwardSound() {
        SFXSource.PlayOneShot(ahriQForwardClip);
    }

    public void QBackSound() {
        SFXSource.PlayOneShot(ahriQBackClip);
    }

    public void WSound() {
        SFXSource.PlayOneShot(ahriWClip[Random.Range(0, ahriWClip.Length)]);
    }

    public void ESound() {
        SFXSource.PlayOneShot(ahriEClip);
    }

    public void RSound() {
        SFXSource.PlayOneShot(ahriRClip[Random.Range(0, ahriRClip.Length)]);
    }

    public void AhriDeadSound() {
        SFXSource.PlayOneShot(ahriDeadClip);
    }

    public void MinionShootSound() {
        SFXSource.PlayOneShot(minionShootClip[Random.Range(0, minionShootClip.Length)]);
    }

    public void ProjectileDamagedSound() {
        SFXSource.PlayOneShot(projectileDamagedClip[Random.Range(0, projectileDamagedClip.Length)]);
    }

    public void MinionDeadSound() {
        SFXSource.PlayOneShot(minionDeadClip[Random.Range(0, minionDeadClip.Length)]);
    }

    public void BossDeadSound() {
        SFXSource.PlayOneShot(bossDeadClip);
    }

    public void StageClearSound() {
        SFXSource.PlayOneShot(stageClearClip);
    }

    public void CardSelectSound() {
        SFXSource.PlayOneShot(cardSelectClip);
    }

    public void WearSound() {
        SFXSource.PlayOneShot(wearClip);
    }

    public void WarningSound() {
        SFXSource.PlayOneShot(warningClip);
    }

    public void PorogoldSound() {
        SFXSource.PlayOneShot(porogoldClip[Random.Range(0, porogoldClip.Length)]);
    }

    public void EnterStageSound() {
        SFXSource.PlayOneShot(enterStageClip);
    }

    public void PoroEatCookieSound() {
        SFXSource.PlayOneShot(eatCookieClip);
    }

    public void PoroDigSound() {
        SFXSource.PlayOneShot(poroDigClip);
    }

    public void Portal_GateSound() {
        SFXSource.PlayOneShot(portal_gateClip);
    }

    public void Portal_EzrealSound() {
        SFXSource.PlayOneShot(portal_ezrealClip);
    }

    public void Portal_MalphiteSound() {
        SFXSource.PlayOneShot(portal_malphiteClip);
    }

    public void Portal_ZiggsSound() {
        SFXSource.PlayOneShot(portal_ziggsClip);
    }

    public void Portal_VenshiSound() {
        SFXSource.PlayOneShot(portal_venshiClip);
    }

    public void KasusSpawnSound() {
        SFXSource.PlayOneShot(kasus_spawnClip);
    }

    public void ShowCardSound() {
        SFXSource.PlayOneShot(showCardClip);
    }

    /// <summary>
    /// The source is stopped first so the new clip starts from its beginning, one second later.
    /// </summary>
    public void PlayFarmSound() {
        int randomNum = Random.Range(0, farmBGMClip.Length);
        BGMSource.clip = farmBGMClip[randomNum];
        BGMSource.Stop();
        BGMSource.PlayDelayed(1f);
    }

    /// <summary>
    /// stageNum indexes stageBGMClip directly. SelectTheme yields 0 to 4, so the array needs at
    /// least five clips.
    /// </summary>
    public void PlayStageSound(int stageNum) {
        BGMSource.clip = stageBGMClip[stageNum];
        BGMSource.Stop();
        BGMSource.PlayDelayed(1f);
    }

    /// <summary>
    /// The fade runs as a coroutine on this object, which is kept across scene loads, so it goes on
    /// while the next scene loads.
    /// </summary>
    public void FadeOutAndPlayMusic(string nextSceneName) {
        StartCoroutine(FadeoutAndPlay(nextSceneName));
    }

    public IEnumerator FadeoutAndPlay(string nextSceneName) {
        Debug.Log("IEnumerator FadeoutAndPlay(string nextSceneName)1111");
        // Volume drops by 0.5 per real second; unscaledDeltaTime keeps the fade going even when
        // Time.timeScale is 0. From full volume this takes about 2 seconds ((1 - 0.01) / 0.5 ≈
        // 1.98). With music muted, the volume is already 0 and the loop is skipped.
        while(BGMSource.volume > 0.01f) {
            BGMSource.volume = BGMSource.volume - Time.unscaledDeltaTime * 0.5f;
            Debug.Log("looppppp");
            yield return null;
        }

        Debug.Log("IEnumerator FadeoutAndPlay(string nextSceneName)2222");
        BGMSource.Stop();
        // The fade left the volume near zero, so it is reset from the saved setting before the
        // next track starts.
        if(DataManager.Instance.bgmOff == false) {
            BGMSource.volume = 1f;
        } else {
            BGMSource.volume = 0f;
        }
        // Any scene name other than "farm" or "stage" leaves the music stopped.
        if(nextSceneName == "farm") {
            PlayFarmSound();
        } else if(nextSceneName == "stage") {
            PlayStageSound(SelectTheme());
        }
    }

    int SelectTheme() {
        // Five stages per theme, cycling through five themes: stages 1–5 give 0 and 6–10 give 1.
        // Stage 12 gives (11 / 5) % 5 = 2, and stage 26 wraps back to 0.
        int theme = ((DataManager.Instance.currentStage - 1) / 5) % 5;
        return theme;
    }
}
