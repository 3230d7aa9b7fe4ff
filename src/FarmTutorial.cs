/*
 * Runs a first-visit farm tutorial as a chain of hint panels, each leaving only one of the four
 * building buttons enabled, and shows one-off hints for later milestones. Start reads the progress
 * flags on DataManager.Instance to pick either the rift step or the storage step. The storage,
 * shop and fireroot steps then advance through the Open…/Close… methods, which act only while the
 * stage tutorial is done and the farm tutorial is not. Closing the fireroot step sets
 * farmTutorialClear and re-enables all four buttons. Each hint picks its text by
 * SaveAndLoad.languageNum: 1 and 2 have their own strings, 2 also switches to arialFont, and any
 * other value gets English.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FarmTutorial : MonoBehaviour {
    /// <summary>
    /// The rift panel is used for the first tutorial step and again for the poro gold hint in
    /// PoroTutorial.
    /// </summary>
    public GameObject riftTutorial;
    public EasyTween riftTutorialET;
    public Text riftTutorialText;

    /// <summary>
    /// The storage panel is used for the storage step and again for the skin hint in SkinTutorial.
    /// </summary>
    public GameObject storageTutorial;
    public EasyTween storageTutorialET;
    public Text storageTutorialText;

    public GameObject shopTutorial;
    public EasyTween shopTutorialET;
    public Text shopTutorialText;

    public GameObject firerootTutorial;
    public EasyTween firerootTutorialET;
    public Text firerootTutorialText;

    public GameObject poroCookieTutorial;
    public EasyTween poroCookieTutorialET;
    public Text poroCookieTutorialText;

    /// <summary>
    /// While the tutorial runs, only the button for the current step is enabled;
    /// CloseFirerootInTutorial enables all four.
    /// </summary>
    public Button riftButton;
    public Button storageButton;
    public Button shopButton;
    public Button firerootButton;

    /// <summary>
    /// Assigned to a Text only for languageNum 2, just before that Text gets its string.
    /// </summary>
    public Font arialFont;

    void Start() {
        // Neither tutorial is done, so only the rift hint is shown and only the rift button is
        // left enabled.
        if(!DataManager.Instance.farmTutorialClear && !DataManager.Instance.stageTutorialClear) {
            riftTutorial.SetActive(true);
            riftTutorialET.OpenCloseObjectAnimation();
            if(SaveAndLoad.languageNum == 1) {
                riftTutorialText.text = "협곡으로 납치된 포로들을 구출해주세요!";
            } else if(SaveAndLoad.languageNum == 2) {
                riftTutorialText.font = arialFont;
                riftTutorialText.text = "拯救被綁架在裂谷的普羅!";
            } else {
                riftTutorialText.text = "Save the Poro kidnapped in the rift!";
            }
            riftButton.enabled = true;
            storageButton.enabled = false;
            shopButton.enabled = false;
            firerootButton.enabled = false;
        } else if(!DataManager.Instance.farmTutorialClear && DataManager.Instance.stageTutorialClear) {
            storageTutorial.SetActive(true);
            storageTutorialET.OpenCloseObjectAnimation();
            if(SaveAndLoad.languageNum == 1) {
                storageTutorialText.text = "나무집에서 옷을 갈아입거나\n수집한 카드들을 볼 수 있어요.";
            } else if(SaveAndLoad.languageNum == 2) {
                storageTutorialText.font = arialFont;
                storageTutorialText.text = "在樹屋裡更換造型.\n確認收集的卡片.";
            } else {
                storageTutorialText.text = "Change clothes in a tree house.\nThere are cards I have collected.";
            }
            riftButton.enabled = false;
            storageButton.enabled = true;
            shopButton.enabled = false;
            firerootButton.enabled = false;
        }
        // These three checks run on every Start, whichever branch above ran; each one sets its own
        // flag when it shows, so it does not show again while that flag stays set.
        PoroTutorial();
        StartCoroutine(PoroCookieTutorial());
        SkinTutorial();
    }

    /// <summary>
    /// Called when the storage opens during the storage step; it calls OpenCloseObjectAnimation on
    /// the same panel Start showed.
    /// </summary>
    public void OpenStorageInTutorial() {
        if(!DataManager.Instance.farmTutorialClear && DataManager.Instance.stageTutorialClear) {
            storageTutorialET.OpenCloseObjectAnimation();
        }
    }

    /// <summary>
    /// Closing the storage during the storage step moves the chain to the shop step and the single
    /// enabled button to the shop.
    /// </summary>
    public void CloseStorageInTutorial() {
        if(!DataManager.Instance.farmTutorialClear && DataManager.Instance.stageTutorialClear) {
            shopTutorial.SetActive(true);
            shopTutorialET.OpenCloseObjectAnimation();
            if(SaveAndLoad.languageNum == 1) {
                shopTutorialText.text = "저쪽에 동면 중인 상점 주인한테 가볼까요?";
            } else if(SaveAndLoad.languageNum == 2) {
                shopTutorialText.font = arialFont;
                shopTutorialText.text = "點擊睡覺的某人可以進入商店.";
            } else {
                shopTutorialText.text = "Let's go to shopkeeper who's sleeping.";
            }
            riftButton.enabled = false;
            storageButton.enabled = false;
            shopButton.enabled = true;
            firerootButton.enabled = false;
        }
    }

    /// <summary>
    /// Same pattern as OpenStorageInTutorial, for the shop panel.
    /// </summary>
    public void OpenShopInTutorial() {
        if(!DataManager.Instance.farmTutorialClear && DataManager.Instance.stageTutorialClear) {
            shopTutorialET.OpenCloseObjectAnimation();
        }
    }
    /// <summary>
    /// Closing the shop moves the chain to its last step, the fireroot hint.
    /// </summary>
    public void CloseShopInTutorial() {
        if(!DataManager.Instance.farmTutorialClear && DataManager.Instance.stageTutorialClear) {
            firerootTutorial.SetActive(true);
            firerootTutorialET.OpenCloseObjectAnimation();
            if(SaveAndLoad.languageNum == 1) {
                firerootTutorialText.text = "화염초에서 추가 보상을 획득할 수 있어요.";
            } else if(SaveAndLoad.languageNum == 2) {
                firerootTutorialText.font = arialFont;
                firerootTutorialText.text = "您可以在蜂蜜漿果獲得額外的獎勵.";
            } else {
                firerootTutorialText.text = "You can get additional rewards at Fire Root.";
            }
            riftButton.enabled = false;
            storageButton.enabled = false;
            shopButton.enabled = false;
            firerootButton.enabled = true;
        }
    }

    public void OpenFirerootInTutorial() {
        if(!DataManager.Instance.farmTutorialClear && DataManager.Instance.stageTutorialClear) {
            firerootTutorialET.OpenCloseObjectAnimation();
        }
    }
    /// <summary>
    /// Setting farmTutorialClear makes every Open…/Close… method do nothing from here on.
    /// PoroTutorial is called afterwards, so its farmTutorialClear check can now pass.
    /// </summary>
    public void CloseFirerootInTutorial() {
        if(!DataManager.Instance.farmTutorialClear && DataManager.Instance.stageTutorialClear) {
            DataManager.Instance.farmTutorialClear = true;
            PoroTutorial();
            riftButton.enabled = true;
            storageButton.enabled = true;
            shopButton.enabled = true;
            firerootButton.enabled = true;
        }
    }

    private void PoroTutorial() {
        // Needs the farm tutorial done, poroNum[0] above zero and the hint not yet shown; the flag
        // is set first, so a second call does nothing.
        if(DataManager.Instance.farmTutorialClear && DataManager.Instance.poroNum[0] > 0 && !DataManager.Instance.poroTutorialClear) {
            DataManager.Instance.poroTutorialClear = true;
            riftTutorial.SetActive(true);
            riftTutorialET.OpenCloseObjectAnimation();
            if(SaveAndLoad.languageNum == 1) {
                riftTutorialText.text = "고마워하는 포로들이 골드를 뱉어주고 있어요.\n포로들을 더 많이 찾아보아요!";
            } else if(SaveAndLoad.languageNum == 2) {
                riftTutorialText.font = arialFont;
                riftTutorialText.text = "普羅感到開心會生產黃金.\n讓我們找到更多吧!";
            } else {
                riftTutorialText.text = "Poro feels happy and is spitting gold.\nLet's find them more!";
            }
            // Invoke looks the method up by its name string, so renaming ClosePoroTutorial stops
            // the auto-close. The panel animates out after 3 seconds.
            Invoke("ClosePoroTutorial", 3f);
        }
    }

    void ClosePoroTutorial() {
        riftTutorialET.OpenCloseObjectAnimation();
    }

    IEnumerator PoroCookieTutorial() {
        // Waits one frame, so the tag search below runs after the Start calls of the objects
        // already in the scene.
        yield return null;
        // Runs only past stage 3. Every object tagged Poro must carry a PoroController, and each
        // is switched to BurrowState before the hint appears.
        if(!DataManager.Instance.poroCookieTutorialClear && DataManager.Instance.currentStage > 3) {
            GameObject[] tmp = GameObject.FindGameObjectsWithTag("Poro");
            for(int i = 0; i < tmp.Length; i++) {
                tmp[i].GetComponent<PoroController>().BurrowState();
            }

            poroCookieTutorial.SetActive(true);
            poroCookieTutorialET.OpenCloseObjectAnimation();
            if(SaveAndLoad.languageNum == 1) {
                poroCookieTutorialText.text = "잠든 사이에 포로들이 숨어버렸어요!\n일 안하는 노ㅇㅖ..아니 포로들에게 쿠키를 던져주세요!";
            } else if(SaveAndLoad.languageNum == 2) {
                poroCookieTutorialText.font = arialFont;
                poroCookieTutorialText.text = "普羅會在我睡覺時躲起來\n把點心給哪些懶...我是說小可愛!";
            } else {
                poroCookieTutorialText.text = "Poros were hiding while i was asleep!\nThrow cookies to those slav..umm..I mean Cuties!";
            }
            // The flag is set at once, not when the panel closes 3 seconds later.
            Invoke("ClosePoroCookieTutorial", 3f);
            DataManager.Instance.poroCookieTutorialClear = true;
        }
    }

    void ClosePoroCookieTutorial() {
        poroCookieTutorialET.OpenCloseObjectAnimation();
    }

    void SkinTutorial() {
        // Shown once ahriLevel reaches 10. It reuses the storage panel and closes itself after 3
        // seconds.
        if(!DataManager.Instance.skinTutorialClear && DataManager.Instance.ahriLevel >= 10) {
            storageTutorial.SetActive(true);
            storageTutorialET.OpenCloseObjectAnimation();
            if(SaveAndLoad.languageNum == 1) {
                storageTutorialText.text = "획득한 스킨을 나무집에서 입어볼 수 있어요!";
            } else if(SaveAndLoad.languageNum == 2) {
                storageTutorialText.font = arialFont;
                storageTutorialText.text = "你可以在樹屋裡選擇皮膚!";
            } else {
                storageTutorialText.text = "You can select skin in the tree house!";
            }
            Invoke("CloseSkinTutorial", 3f);
            DataManager.Instance.skinTutorialClear = true;
        }
    }

    void CloseSkinTutorial() {
        storageTutorialET.OpenCloseObjectAnimation();
    }
}
