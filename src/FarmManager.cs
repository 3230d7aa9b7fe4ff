using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The farm: spawns the rescued poros, shows the gold, and throws cookies where the field is
/// tapped once the cookie cool-down is over.
/// </summary>
public class FarmManager : MonoBehaviour
{
    public GameObject poro;
    public Text goldText;
    public LoadingPanelController loadingPanel;
    public float foodCoolTime = 30f;
    public float burrowRatio;

    private ShopManager shopManager;

    void Awake()
    {
        shopManager = GameObject.Find("ShopManager").GetComponent<ShopManager>();
    }

    void Start()
    {
        PoroController poroController = poro.GetComponent<PoroController>();
        for (int i = 0; i < DataManager.Instance.poroNum[0]; i++)
        {
            Vector3 spawnPos = new Vector3(Random.Range(poroController.minX, poroController.maxX), Random.Range(poroController.minY, poroController.maxY), 0f);
            GameObject spawned = Instantiate(poro, spawnPos, Quaternion.identity);
            if (i < DataManager.Instance.burrowedPoroNum)
            {
                // The poros saved burrowed stay burrowed.
                spawned.GetComponent<PoroController>().BurrowState();
            }
        }

        ResetText();

        StartCoroutine(loadingPanel.LoadingPanelOut());
    }

    void Update()
    {
        if (DataManager.Instance.foodLeftTime > 0f)
        {
            DataManager.Instance.foodLeftTime -= Time.deltaTime;
            if (DataManager.Instance.foodLeftTime < 0f)
            {
                DataManager.Instance.foodLeftTime = 0f;
            }
        }
        if (DataManager.Instance.foodAdsLeftTime > 0f)
        {
            DataManager.Instance.foodAdsLeftTime -= Time.deltaTime;
            if (DataManager.Instance.foodAdsLeftTime < 0f)
            {
                DataManager.Instance.foodAdsLeftTime = 0f;
            }
        }
    }

    // The food ad button: refills the cookies by an ad once its cool-down is over.
    public void ShowFoodAds()
    {
        if (DataManager.Instance.foodAdsLeftTime > 0f)
        {
            SoundManager.Instance.ErrorSound();
            return;
        }
        AdsManager.Instance.ShowRewardAds(0);
    }

    public void ResetText()
    {
        goldText.text = DataManager.Instance.currentGold.ToString("0");
    }

    public void CalculateBurrowRatio()
    {
        GameObject[] poros = GameObject.FindGameObjectsWithTag("Poro");
        int burrowed = 0;
        for (int i = 0; i < poros.Length; i++)
        {
            if (poros[i].GetComponent<PoroController>().isBurrow)
            {
                burrowed++;
            }
        }
        burrowRatio = poros.Length > 0 ? (float)burrowed / poros.Length : 0f;
    }

    /// <summary>
    /// The fire root's ad reward: one happy tick of every poro on the farm, by the formula in
    /// PoroController.SpawnGold.
    /// </summary>
    public void SuccessAdsToAchievePoroGold()
    {
        PoroController poroController = poro.GetComponent<PoroController>();
        DataManager.Instance.currentGold += DataManager.Instance.poroNum[0] * (shopManager.shopPro[4].sumAbility * (1 + (shopManager.shopPro[5].sumAbility)) * (poroController.happyBonus) * (1 + ExpManager.Instance.increaePoroGold) * poroController.poroGoldProduceAbility);
        ResetText();
    }

    // Sent by TouchInput when the field is tapped.
    private void OnTouchDown(Vector2 point)
    {
        if (DataManager.Instance.foodLeftTime > 0f)
        {
            SoundManager.Instance.ErrorSound();
            return;
        }

        GameObject[] poros = GameObject.FindGameObjectsWithTag("Poro");
        for (int i = 0; i < poros.Length; i++)
        {
            PoroController poroController = poros[i].GetComponent<PoroController>();
            poroController.StartCoroutine(poroController.MoveToFood(point));
        }
        DataManager.Instance.foodLeftTime = foodCoolTime;
    }
}
