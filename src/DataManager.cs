using UnityEngine;

/// <summary>
/// The saved state of the game. SaveAndLoad writes these public fields to the save file and reads
/// them back at start; the values here are a new game's.
/// </summary>
public class DataManager : MonoBehaviour
{
    private static DataManager instance;

    public static DataManager Instance
    {
        get
        {
            return instance;
        }
    }

    public int currentStage = 1;
    public int ahriLevel = 1;
    public double currentExp;
    public double currentGold;
    // 죽은 횟수만큼 적의 레벨단계가 내려감
    public int deadCount;
    public int currentSkinNum = 0;
    public int[] cardLevel = new int[25];
    public bool[] possessSkin = new bool[12] { true, false, false, false, false, false, false, false, false, false, false, false };
    // poroNum[0] 은 농장의 포로 수
    public int[] poroNum = new int[1];
    public int burrowedPoroNum;
    public float foodLeftTime;
    public float foodAdsLeftTime;
    public int sumOfPlayTime;

    public bool bgmOff;
    public bool sfxOff;

    // 튜토리얼 진행
    public bool stageTutorialClear;
    public bool farmTutorialClear;
    public bool poroTutorialClear;
    public bool poroCookieTutorialClear;
    public bool skinTutorialClear;

    /// <summary>
    /// Keeps only the first DataManager across scene loads; a later copy destroys itself.
    /// </summary>
    private void Awake()
    {
        if (DataManager.instance == null)
        {
            DontDestroyOnLoad(gameObject);

            DataManager.instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
