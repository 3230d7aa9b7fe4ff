/*
 * Keeps one persistent set of the player's stat values for the whole session and builds them from
 * saved card levels, the equipped skin and item stats. Awake makes the first instance the shared
 * one and keeps it across scene loads. Start then fills the card fields from DataManager's card
 * levels and starts a real-time play-time counter. Other code adds single card levels with
 * IncreaseCardAbility, adds or removes the current skin's bonus with ApplySkinAbility, and sets
 * item stats that ApplyItemAbility adds to the base stats. Tooltip text for cards and skins uses
 * the same per-level amounts, in one of three languages chosen by SaveAndLoad.languageNum.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// 게임 내 나의 캐릭터 관련 밸류
public class ExpManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake and never cleared here, so it keeps pointing at the surviving object
    /// across scene loads. It is null until that Awake has run, so code that runs earlier sees
    /// null.
    /// </summary>
    private static ExpManager instance;

    /// <summary>
    /// Read-only access to the single kept instance. Nothing creates an instance on demand, so this
    /// returns null if no ExpManager has woken up yet.
    /// </summary>
    public static ExpManager Instance
    {
        get
        {
            return instance;
        }
    }
    /// <summary>
    /// Per-card data indexed by card number. The methods here read entries 0 to 22, so the array
    /// must hold at least 23 entries or those reads throw. An entry's increaseAmount is the bonus
    /// that one card level gives. When the inspector has saved an array for this field, Unity
    /// replaces the 40-slot initializer with it.
    /// </summary>
    [SerializeField]
    public CardProperty[] cardPro = new CardProperty[40];
    /// <summary>
    /// Per-skin data indexed by skin number. ApplySkinAbility and ReturnSkinCardInfo read the
    /// entries for skins 0 to 8 and 10. Skin 11 uses a fixed 2 seconds and skin 9 uses fixed text,
    /// so they read no entry.
    /// </summary>
    [SerializeField]
    public SkinCardPorperty[] skinPro;
    [SerializeField]
    public Font arialFont;

    // 레벨업 시 필요한 경험치 증가율
    public float expIncreaseRatio = 1.08f;
    // enemy 레벨단계 n 일 때 체력 증가율
    public float expEnemyIncreaseRatio = 1.008f;
    /// <summary>
    /// Base amount in NeedExpAmount's curve. It is used twice: once scaled by expIncreaseRatio to
    /// the power of the level, and once added for each level above 1.
    /// </summary>
    public double basicExpAmout = 200f;
    // 기본 능력치
    public double basicAD = 10;
    public double basicAP = 10;
    public double basicHP = 100;
    public double basicDP = 0;

    // 아이템 능력치
    public double itemAD;
    public double itemAP;
    public double itemHP;
    public double itemDP;

    // 카드 능력치
    public float multipleAD = 0f;
    public float multipleAP = 0f;
    public float multipleHP = 0f;
    public float multipleDP = 0f;
    /// <summary>
    /// These card fields hold fractions, not percents. The tooltip text multiplies the same level ×
    /// increaseAmount product by 100, so a value of 0.15 here is shown as 15%. InitCardAbility
    /// assigns each field first. After that, only increments are added or subtracted by card
    /// level-ups and skins.
    /// </summary>
    public float criticalProbability = 0f;
    public float criticalAdditionalDamage = 0f;
    public float skillCoolTimeReduce = 0f;
    public float regenHP = 0f;
    public float reduceKnockback = 0f;
    public float increaseMovespeed = 0f;
    public float increaseExp = 0f;
    public float increaePoroGold = 0f;
    public float increaseEnemyGold = 0f;
    /// <summary>
    /// increaseQ to increaseR take card levels 19 to 22, in that order. No skin case touches them.
    /// </summary>
    public float increaseQ = 0f;
    public float increaseW = 0f;
    public float increaseE = 0f;
    public float increaseR = 0f;
    /// <summary>
    /// magicPortal0 to magicPortal4 take card levels 14 to 18, in that order. The separate portal
    /// spawn chance bonus is kept in portalSpawnRatioIncrease, which only skin 6 changes.
    /// </summary>
    public float magicPortal0 = 0f;
    public float magicPortal1 = 0f;
    public float magicPortal2 = 0f;
    public float magicPortal3 = 0f;
    public float magicPortal4 = 0f;

    // 스킨 능력치
    public float portalSpawnRatioIncrease;

    // 스킬 능력치
    public double QRatio = 1;
    public double WRatio = 1;
    public double E_healRateByAP = 0.5;
    public double E_damageDown = 0.5;
    /// <summary>
    /// Only skin 11 changes this. ApplySkinAbility adds a fixed 2 when the skin is applied and
    /// takes 2 off when it is removed; it does not use a skinPro amount. InitCardAbility does not
    /// reset it.
    /// </summary>
    public float E_durationTime = 2f;

    /// <summary>
    /// Keeps the first ExpManager and destroys the whole GameObject of any later one, for example
    /// when a scene that holds another copy loads. DontDestroyOnLoad is what lets the kept stats
    /// outlive scene changes.
    /// </summary>
    private void Awake()
    {
        if (ExpManager.instance == null)
        {
            // Only the kept instance is marked to survive scene loads. Unity honours this only
            // when this GameObject is a scene root.
            DontDestroyOnLoad(gameObject);

            ExpManager.instance = this;
        }
        else
        {
            // Destroying the GameObject rather than only this component also removes the
            // duplicate's other components. instance keeps pointing at the original.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// The card fields must be filled from saved levels before any skin bonus is added, because
    /// InitCardAbility assigns rather than adds. The play-time counter is started once here and
    /// runs for the lifetime of this object.
    /// </summary>
    private void Start()
    {        
        InitCardAbility();        

        StartCoroutine(SumPlayTime());
    }

    /// <summary>
    /// Adds one to DataManager's sumOfPlayTime for each real second. WaitForSecondsRealtime ignores
    /// Time.timeScale, so time spent with timeScale at 0 is counted too. The loop never ends by
    /// itself; it stops only when this object's GameObject is deactivated or destroyed.
    /// </summary>
    IEnumerator SumPlayTime()
    {
        while (true)
        {
            DataManager.Instance.sumOfPlayTime++;
            // The first increment happens at Start, before the first wait, so the count is one
            // ahead of the whole seconds that have passed.
            yield return new WaitForSecondsRealtime(1);
        }
    }

    #region Exp math
    /// <summary>
    /// Experience needed at a given level: ratio^level × base, plus base once for each level above
    /// 1, minus 20. With the defaults, level 1 gives 1.08 × 200 + 0 − 20 = 196, and level 2 gives
    /// 1.1664 × 200 + 200 − 20 = 413.28. Level 0 gives 200 − 200 − 20 = −20.
    /// </summary>
    public double NeedExpAmount(int level)
    {
        // Mathf.Pow works in float, so the power term carries float rounding before it is widened
        // to double. (level - 1) is exact integer math. The −20 is taken off at every level.
        return Mathf.Pow(expIncreaseRatio, level) * basicExpAmout + ((level - 1) * basicExpAmout) - 20;
    }
    #endregion Exp math

    /// <summary>
    /// Replaces one item stat rather than adding to it: 0 is AD, 1 is AP, 2 is HP and 3 is DP, and
    /// any other number changes nothing. Two calls for the same stat keep only the last amount, so
    /// the caller must pass the full total for that stat.
    /// </summary>
    public void SetItemAbility(int itemNum, double amount)
    {
        switch (itemNum)
        {
            case 0:
                itemAD = amount;
                break;
            case 1:
                itemAP = amount;
                break;
            case 2:
                itemHP = amount;
                break;
            case 3:
                itemDP = amount;
                break;
            default:
                break;
        }
    }

    #region Calcular gear ability
    /// <summary>
    /// Returns base plus item value for stats 0 to 3, in the same order as SetItemAbility. For
    /// example, basicAD 10 with itemAD 15 gives 25. Any other number returns 0. Card and skin
    /// multipliers are not applied here.
    /// </summary>
    public double ApplyItemAbility(int statsNum)
    {        
        switch (statsNum)
        {
            case 0:
                return itemAD + basicAD;
            case 1:
                return itemAP + basicAP;
            case 2:
                return itemHP + basicHP;
            case 3:
                return itemDP + basicDP;
            default:
                return 0;
        }
    }
    #endregion Calcular gear ability

    #region Card ability
    /// <summary>
    /// Rebuilds each card field as saved level × per-level amount. For example, cardLevel[0] = 3
    /// with cardPro[0].increaseAmount = 0.05 sets multipleAD to 0.15. Because it assigns, any skin
    /// bonus already added to these fields is dropped, so apply the skin again after calling this.
    /// It needs DataManager.Instance, and it needs cardLevel and cardPro to hold at least 23
    /// entries.
    /// </summary>
    public void InitCardAbility()
    {
        // Each card number maps to one field, and the same mapping is used by IncreaseCardAbility
        // and ReturnCardInfo. A change to the mapping here must be made in those two as well.
        multipleAD = DataManager.Instance.cardLevel[0] * cardPro[0].increaseAmount;
        criticalProbability = DataManager.Instance.cardLevel[1] * cardPro[1].increaseAmount;
        criticalAdditionalDamage = DataManager.Instance.cardLevel[2] * cardPro[2].increaseAmount;
        multipleAP = DataManager.Instance.cardLevel[3] * cardPro[3].increaseAmount;
        skillCoolTimeReduce = DataManager.Instance.cardLevel[4] * cardPro[4].increaseAmount;
        multipleHP = DataManager.Instance.cardLevel[5] * cardPro[5].increaseAmount;
        regenHP = DataManager.Instance.cardLevel[6] * cardPro[6].increaseAmount;

        multipleDP = DataManager.Instance.cardLevel[7] * cardPro[7].increaseAmount;
        increaseMovespeed = DataManager.Instance.cardLevel[8] * cardPro[8].increaseAmount;
        reduceKnockback = DataManager.Instance.cardLevel[9] * cardPro[9].increaseAmount;
        increaseEnemyGold = DataManager.Instance.cardLevel[10] * cardPro[10].increaseAmount;
        increaseExp = DataManager.Instance.cardLevel[11] * cardPro[11].increaseAmount;
                
        // Card 12 has no field here. IncreaseCardAbility applies its effect as a change to
        // DataManager.poroNum[0], so rebuilding from levels leaves poroNum alone.
        increaePoroGold = DataManager.Instance.cardLevel[13] * cardPro[13].increaseAmount;

        magicPortal0 = DataManager.Instance.cardLevel[14] * cardPro[14].increaseAmount;
        magicPortal1 = DataManager.Instance.cardLevel[15] * cardPro[15].increaseAmount;
        magicPortal2 = DataManager.Instance.cardLevel[16] * cardPro[16].increaseAmount;
        magicPortal3 = DataManager.Instance.cardLevel[17] * cardPro[17].increaseAmount;
        magicPortal4 = DataManager.Instance.cardLevel[18] * cardPro[18].increaseAmount;

        increaseQ = DataManager.Instance.cardLevel[19] * cardPro[19].increaseAmount;
        increaseW = DataManager.Instance.cardLevel[20] * cardPro[20].increaseAmount;
        increaseE = DataManager.Instance.cardLevel[21] * cardPro[21].increaseAmount;
        increaseR = DataManager.Instance.cardLevel[22] * cardPro[22].increaseAmount;
    }

    /// <summary>
    /// Adds (plus true) or subtracts (plus false) the bonus of the skin in
    /// DataManager.currentSkinNum. The two calls undo each other only if currentSkinNum is the same
    /// for both. So call it with false before changing the skin number and with true after. Calls
    /// are not tracked, so two true calls in a row add the bonus twice.
    /// </summary>
    public void ApplySkinAbility(bool plus)
    {        
        if (plus)
        {
            // The skin number is read from DataManager at call time, not passed in.
            switch (DataManager.Instance.currentSkinNum)
            {
                case 0:
                    increaseExp += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 1:
                    multipleAD += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 2:
                    multipleAP += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 3:
                    criticalProbability += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 4:
                    increaseMovespeed += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    reduceKnockback += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                // Skins 4 and 5 add the same increaseAmount to several fields at once. For
                // example, 0.1 for skin 5 raises the AD, AP and HP multipliers by 0.1 each.
                case 5:
                    multipleAD += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    multipleAP += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    multipleHP += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 6:
                    // Skin 6 is the only writer of portalSpawnRatioIncrease here, and
                    // InitCardAbility does not reset it.
                    portalSpawnRatioIncrease += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 7:
                    multipleDP += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 8:
                    multipleHP += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 9:
                    
                    break;
                case 10:
                    regenHP += skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 11:
                    // Skin 11 adds a fixed 2 rather than its skinPro amount, which matches the +2
                    // seconds shown by ReturnSkinCardInfo.
                    E_durationTime += 2;
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Mirror of the branch above. Each case must subtract exactly what its counterpart
            // added, or removing and re-adding a skin shifts the fields.
            switch (DataManager.Instance.currentSkinNum)
            {
                case 0:
                    increaseExp -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 1:
                    multipleAD -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 2:
                    multipleAP -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 3:
                    criticalProbability -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 4:
                    increaseMovespeed -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    reduceKnockback -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 5:
                    multipleAD -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    multipleAP -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    multipleHP -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 6:
                    portalSpawnRatioIncrease -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 7:
                    multipleDP -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 8:
                    multipleHP -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 9:
                    
                    break;
                case 10:
                    regenHP -= skinPro[DataManager.Instance.currentSkinNum].increaseAmount;
                    break;
                case 11:
                    E_durationTime -= 2;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Adds one level's worth of a card's bonus to its field. After the saved level rises by one,
    /// the field then matches what InitCardAbility would rebuild: from level 3 at 0.05, multipleAD
    /// goes from 0.15 to 0.20, which is 4 × 0.05. It does not change cardLevel itself. Numbers
    /// outside 0 to 22 do nothing.
    /// </summary>
    public void IncreaseCardAbility(int num)
    {
        // Case numbers must match InitCardAbility's mapping, or a level-up would add to a
        // different field than a rebuild would set.
        switch (num)
        {
            case 0:
                multipleAD += cardPro[num].increaseAmount;
                break;
            case 1:
                criticalProbability += cardPro[num].increaseAmount;
                break;
            case 2:
                criticalAdditionalDamage += cardPro[num].increaseAmount;
                break;
            case 3:
                multipleAP += cardPro[num].increaseAmount;
                break;
            case 4:
                skillCoolTimeReduce += cardPro[num].increaseAmount;
                break;
            case 5:
                multipleHP += cardPro[num].increaseAmount;
                break;
            case 6:
                regenHP += cardPro[num].increaseAmount;
                break;
            case 7:
                multipleDP += cardPro[num].increaseAmount;
                break;
            case 8:
                increaseMovespeed += cardPro[num].increaseAmount;
                break;
            case 9:
                reduceKnockback += cardPro[num].increaseAmount;
                break;
            case 10:
                increaseEnemyGold += cardPro[num].increaseAmount;
                break;
            case 11:
                increaseExp += cardPro[num].increaseAmount;
                break;
            case 12:
                // Card 12 gives a resource instead of a stat: each call adds two straight to
                // DataManager.poroNum[0].
                DataManager.Instance.poroNum[0] += 2;
                break;
            case 13:
                increaePoroGold += cardPro[num].increaseAmount;
                break;
            case 14:
                magicPortal0 += cardPro[num].increaseAmount;
                break;
            case 15:
                magicPortal1 += cardPro[num].increaseAmount;
                break;
            case 16:
                magicPortal2 += cardPro[num].increaseAmount;
                break;
            case 17:
                magicPortal3 += cardPro[num].increaseAmount;
                break;
            case 18:
                magicPortal4 += cardPro[num].increaseAmount;
                break;
            case 19:
                increaseQ += cardPro[num].increaseAmount;
                break;
            case 20:
                increaseW += cardPro[num].increaseAmount;
                break;
            case 21:
                increaseE += cardPro[num].increaseAmount;
                break;
            case 22:
                increaseR += cardPro[num].increaseAmount;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Builds a card's tooltip line. languageNum 1 selects the Korean strings, 2 the traditional
    /// Chinese ones, and any other value the English ones. With storage true it shows the current
    /// total as level × amount × 100. With storage false it shows the next-level value, (level + 1)
    /// × amount × 100, inside a green rich-text color tag. Numbers without a case return an empty
    /// string.
    /// </summary>
    public string ReturnCardInfo(int cardNum, bool storage)
    {
        // languageNum is a static on SaveAndLoad and is read on every call, so a language change
        // shows up in the next text built.
        if(SaveAndLoad.languageNum == 1)
        {
            if(storage)
            {
                switch (cardNum)
                {
                    case 0:
                        // The 0.# format drops a zero fraction and keeps at most one decimal.
                        // Level 3 at 0.05 prints 15 and level 3 at 0.025 prints 7.5. Small float
                        // error, such as 15.000001, is rounded away. The decimal separator follows
                        // the current culture.
                        return "공격력 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 1:
                        return "치명타 확률 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 2:
                        return "치명타 피해 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 3:
                        return "주문력 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 4:
                        return "쿨타임 감소 -" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 5:
                        return "체력 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 6:
                        return "초당 최대 체력 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "% 재생";
                    case 7:
                        return "방어력 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 8:
                        return "이동속도 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 9:
                        return "적의 공격에 넉백 저항 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 10:
                        return "미니언 처치 시 골드 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 11:
                        return "경험치 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 12:
                        // Card 12 always shows fixed text, since its effect does not scale with
                        // level.
                        return "포로 2마리 획득";
                    case 13:
                        return "포로 골드 생산량 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 14:
                        return "[마법 공학 포탈]\n정조준 일격 데미지 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 15:
                        return "[마법 공학 포탈]\n무지개 데미지 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 16:
                        return "[마법 공학 포탈]\n벤시 지속시간 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 17:
                        return "[마법 공학 포탈]\n지옥화염폭탄 데미지 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 18:
                        return "[마법 공학 포탈]\n돌맹이 데미지 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 19:
                        return "현혹의 구슬 피해량 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 20:
                        return "여우불 피해량 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 21:
                        return "매혹 회복량 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 22:
                        return "혼령질주 지속시간 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 23:
                        return "자러갈꺼임";
                    case 24:
                        return "자러갈꺼임";
                    default:
                        return string.Empty;
                }                
            }            
            else
            {
                // One is added to the level before multiplying, so a card at level 0 previews
                // exactly one increaseAmount; for example, 0.05 shows as 5.
                switch (cardNum)
                {
                    case 0:
                        // With cardLevel[0] = 3 and 0.05 per level, this shows 20, which is (3 +
                        // 1) × 0.05 × 100. The tag turns into color only where the UI text has
                        // rich text on.
                        return "공격력 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 1:
                        return "치명타 확률 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 2:
                        return "치명타 피해 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 3:
                        return "주문력 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 4:
                        // Cooldown reduction is shown with a minus sign, while the stored
                        // skillCoolTimeReduce is a positive fraction.
                        return "스킬 재사용 대기시간 <color=#358519>-" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 5:
                        return "체력 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 6:
                        return "초당 최대 체력 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color> 재생";
                    case 7:
                        return "방어력 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 8:
                        return "이동속도 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 9:
                        return "적의 공격에 넉백 저항 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 10:
                        return "미니언 처치 시 골드 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 11:
                        return "경험치 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 12:
                        return "포로 2마리 획득";
                    case 13:
                        return "포로 골드 생산량 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 14:
                        return "[마법 공학 포탈]\n정조준 일격 피해량 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 15:
                        return "[마법 공학 포탈]\n무지개 피해량 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 16:
                        return "[마법 공학 포탈]\n벤시 지속시간 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 17:
                        return "[마법 공학 포탈]\n지옥화염폭탄 피해량 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 18:
                        return "[마법 공학 포탈]\n돌맹이 피해량 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 19:
                        return "현혹의 구슬 피해량 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 20:
                        return "여우불 피해량 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 21:
                        return "매혹 회복량 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 22:
                        return "혼령질주 지속시간 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 23:
                        return "자러갈꺼임";
                    case 24:
                        return "자러갈꺼임";
                    default:
                        return string.Empty;
                }                               
            }
        }
        else if (SaveAndLoad.languageNum == 2)
        {
            // Same layout as the Korean branch. The storage side shows the current total, and the
            // other side shows the next-level preview with the same color tag.
            if (storage)
            {
                switch (cardNum)
                {
                    case 0:
                        return "普攻傷害 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 1:
                        return "暴擊機率 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 2:
                        return "暴擊傷害 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 3:
                        return "魔法傷害 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 4:
                        return "技能冷卻時間 -" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 5:
                        return "生命 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 6:
                        return "每秒恢復 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "% 總生命值";
                    case 7:
                        return "護甲 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 8:
                        return "速度 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 9:
                        return "擊退抗性 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 10:
                        return "士兵金幣 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 11:
                        return "经验 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 12:
                        return "獲得2隻普羅";
                    case 13:
                        return "普羅金幣生產量 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 14:
                        return "[海克斯科技傳送門]\n精準彈幕 损伤 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 15:
                        return "[海克斯科技傳送門]\n終極閃光 损伤 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 16:
                        return "[海克斯科技傳送門]\n稜光障壁 持续时间 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 17:
                        return "[海克斯科技傳送門]\n發射巨型炸彈 损伤 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 18:
                        return "[海克斯科技傳送門]\n石頭 损伤 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 19:
                        return "欺詐寶珠威力 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 20:
                        return "魅火威力 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 21:
                        return "傾城 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 22:
                        return "飛仙持續時間 +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 23:
                        return "Zzz";
                    case 24:
                        return "Zzz";
                    default:
                        return string.Empty;
                }                
            }            
            else
            {
                switch (cardNum)
                {
                    case 0:
                        return "普攻傷害 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 1:
                        return "暴擊機率 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 2:
                        return "暴擊傷害 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 3:
                        return "魔法傷害 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 4:
                        return "技能冷卻時間 <color=#358519>-" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 5:
                        return "生命 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 6:
                        return "每秒恢復 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color> 總生命值";
                    case 7:
                        return "護甲 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 8:
                        return "速度 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 9:
                        return "擊退抗性 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 10:
                        return "士兵金幣 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 11:
                        return "经验 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 12:
                        return "獲得2隻普羅";
                    case 13:
                        return "普羅金幣生產量 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 14:
                        return "[海克斯科技傳送門]\n精準彈幕 损伤 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 15:
                        return "[海克斯科技傳送門]\n終極閃光 损伤 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 16:
                        return "[海克斯科技傳送門]\n稜光障壁 持续时间 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 17:
                        return "[海克斯科技傳送門]\n發射巨型炸彈 损伤 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 18:
                        return "[海克斯科技傳送門]\n石頭 损伤 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 19:
                        return "欺詐寶珠威力 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 20:
                        return "魅火威力 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 21:
                        return "傾城 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 22:
                        return "飛仙持續時間 <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 23:
                        return "Zzz";
                    case 24:
                        return "Zzz";
                    default:
                        return string.Empty;
                }                                
            }
        }
        else
        {
            // Fallback for any languageNum other than 1 or 2, including 0 and out-of-range values,
            // so an unknown language gets English text.
            if (storage)
            {
                switch (cardNum)
                {
                    case 0:
                        return "Attack damage +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 1:
                        return "Critical rate +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 2:
                        return "Critical damage +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 3:
                        return "Ability power +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 4:
                        return "skill cooltime -" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 5:
                        return "Health +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 6:
                        return "Regenerate +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "% total health per second";
                    case 7:
                        return "Armor +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 8:
                        return "Speed +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 9:
                        return "Knockback resistance +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 10:
                        return "Minion gold +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 11:
                        return "Experience +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 12:
                        return "Get 2 Poro";
                    case 13:
                        return "Poro gold production +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 14:
                        return "[Hex-tech Portal]\nTrueshot Barrage damage +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 15:
                        return "[Hex-tech Portal]\nRainbow damage +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 16:
                        return "[Hex-tech Portal]\nVenshi duration +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 17:
                        return "[Hex-tech Portal]\nMega inferno bomb damage +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 18:
                        return "[Hex-tech Portal]\nStone damage +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 19:
                        return "Orb of Deception power +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 20:
                        return "Foxfire power +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 21:
                        return "Charm power +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 22:
                        return "Spirit Rush duration +" + (DataManager.Instance.cardLevel[cardNum] * cardPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                    case 23:
                        return "Zzz";
                    case 24:
                        return "Zzz";
                    default:
                        return string.Empty;
                }                
            }           
            else
            {
                switch (cardNum)
                {
                    case 0:
                        return "Attack damage <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 1:
                        return "Critical rate <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 2:
                        return "Critical damage <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 3:
                        return "Ability power <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 4:
                        return "skill cooltime <color=#358519>-" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 5:
                        return "Health <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 6:
                        return "Regenerate <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color> total health per second";
                    case 7:
                        return "Armor <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 8:
                        return "Speed <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 9:
                        return "Knockback resistance <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 10:
                        return "Minion gold <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 11:
                        return "Experience <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 12:
                        return "Get 2 Poro";
                    case 13:
                        return "Poro gold production <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 14:
                        return "[Hex-tech Portal]\nTrueshot Barrage damage <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 15:
                        return "[Hex-tech Portal]\nRainbow damage <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 16:
                        return "[Hex-tech Portal]\nVenshi duration <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 17:
                        return "[Hex-tech Portal]\nMega inferno bomb damage <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 18:
                        return "[Hex-tech Portal]\nStone damage <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 19:
                        return "Orb of Deception power <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 20:
                        return "Foxfire power <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 21:
                        return "Charm power <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 22:
                        return "Spirit Rush duration <color=#358519>+" + (((DataManager.Instance.cardLevel[cardNum] + 1) * cardPro[cardNum].increaseAmount) * 100).ToString("0.#") + "%</color>";
                    case 23:
                        return "Zzz";
                    case 24:
                        return "Zzz";
                    default:
                        return string.Empty;
                }                                
            }            
        }        
    }

    /// <summary>
    /// Builds a skin's tooltip from skinPro[cardNum].increaseAmount × 100 with no level factor,
    /// since ApplySkinAbility adds a skin bonus whole, once. Language choice works as in
    /// ReturnCardInfo, and unmatched numbers return an empty string.
    /// </summary>
    public string ReturnSkinCardInfo(int cardNum)
    {
        if (SaveAndLoad.languageNum == 1)
        {            
            // Unlike ReturnCardInfo there is no storage flag, so a skin's text is the same in
            // every context.
            switch (cardNum)
            {
                case 0:
                    return "경험치 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 1:
                    return "공격력 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 2:
                    return "주문력 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 3:
                    return "치명타 확률 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 4:
                    // Skins 4 and 5 show the same percentage on each line, because
                    // ApplySkinAbility adds that one amount to each listed field. For example, 0.1
                    // shows as 10% on every line.
                    return "이동속도 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%\n적의 공격에 넉백 저항 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 5:
                    return "공격력 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%\n주문력 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%\n체력 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 6:
                    return "마법 공학 포탈 등장확률 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 7:
                    return "방어력 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 8:
                    return "체력 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 9:
                    return "여우불 2개 추가 발사";
                case 10:
                    return "초당 최대 체력 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "% 재생";
                case 11:
                    // The fixed +2 seconds matches the constant 2 that ApplySkinAbility adds to
                    // E_durationTime.
                    return "매혹 사용 시, 방어력 증가 지속시간 +2초";
                default:
                    return string.Empty;
            }                        
        }
        else if (SaveAndLoad.languageNum == 2)
        {            
            switch (cardNum)
            {
                case 0:
                    return "经验 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 1:
                    return "普攻傷害 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 2:
                    return "魔法傷害 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 3:
                    return "暴擊機率 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 4:
                    return "速度 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%\n擊退抗性 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 5:
                    return "普攻傷害 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%\n魔法傷害 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%\n生命 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 6:
                    return "海克斯科技傳送門 機率 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 7:
                    return "護甲 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 8:
                    return "生命 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 9:
                    return "狐火數量增加 2股";
                case 10:
                    return "每秒恢復 +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "% 總生命值";
                case 11:
                    return "使用傾城時護甲增加2秒";
                default:
                    return string.Empty;
            }                        
        }
        else
        {            
            // English text for any other languageNum, as in ReturnCardInfo.
            switch (cardNum)
            {
                case 0:
                    return "Experience +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 1:
                    return "Attack damage +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 2:
                    return "Ability power +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 3:
                    return "Critical rate +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 4:
                    return "Speed +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%\nKnockback resistance +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 5:
                    return "Attack damage +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%\nAbility power +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%\nHealth +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 6:
                    return "[Hex-tech Portal] chance +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 7:
                    return "Armor +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 8:
                    return "Health +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "%";
                case 9:
                    return "Fire 2 additional foxfire";
                case 10:
                    return "Regenerate +" + (skinPro[cardNum].increaseAmount * 100).ToString("0.#") + "% total health per second";
                case 11:
                    return "When using Charm, Armor increase duration +2sec";
                default:
                    return string.Empty;
            }            
        }
    }
    #endregion Card ability

    #region Loading CoRoutine
    /// <summary>
    /// Starts the delayed reset of the shared loading flag. Calling it again starts a second,
    /// separate timer.
    /// </summary>
    void LoadingFlag()
    {
        StartCoroutine(ChangeLoadingFlag());
    }

    /// <summary>
    /// Waits 2.5 seconds of scaled time, so the wait does not advance while Time.timeScale is 0. It
    /// then clears the static LoadingPanelController.isLoading. The coroutine runs on this
    /// persistent object, so a scene change does not stop it.
    /// </summary>
    IEnumerator ChangeLoadingFlag()
    {
        yield return new WaitForSeconds(2.5f);

        LoadingPanelController.isLoading = false;
    }
    #endregion Loading CoRoutine

    #region Data
    /// <summary>
    /// Inspector-editable data for one card. increaseAmount is the bonus one level adds, as a
    /// fraction that the tooltips show ×100 as a percent. This class reads only increaseAmount;
    /// maxLevel and the three name fields are not read here.
    /// </summary>
    [System.Serializable]
    public class CardProperty
    {
        public string korName;
        public string engName;
        public string chtdName;
        public float increaseAmount;
        public int maxLevel;
    }

    /// <summary>
    /// Skin data shaped like CardProperty but without a level cap, since a skin bonus is applied
    /// whole, once. increaseAmount is likewise a fraction that the tooltips show ×100.
    /// </summary>
    [System.Serializable]
    public class SkinCardPorperty
    {
        public string korName;
        public string engName;
        public string chtdName;
        public float increaseAmount;        
    }
    #endregion Data
}
