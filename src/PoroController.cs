/*
 * Drives one farm poro: it wanders inside a rectangle, pays out gold at intervals, may dig into
 * the ground at random, and when fed runs to the snack and dances with boosted income. Start
 * launches four coroutines that share state through isBurrow, isMoveToSnack and isHappy. Move and
 * Burrow idle while either flag is set, and SpawnGold pays nothing while burrowed and a larger
 * amount while happy. MoveToFood, a public coroutine, sets isMoveToSnack first so wandering and
 * digging stop, cancels a burrow, and restarts SpawnGold twice to switch pooTime to the short
 * interval and back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PoroController : MonoBehaviour
{
    /// <summary>
    /// World-space bounds for wandering; Move clamps the position to them and steers away when
    /// within 0.3 of an edge.
    /// </summary>
    public float maxY;
    public float minY;
    public float maxX;
    public float minX;

    public float poroGoldProduceAbility = 1;
    /// <summary>
    /// Base seconds between gold payouts; each wait is randomised to 0.7 to 1.3 times this, and
    /// MoveToFood lowers it to 0.5 during the dance.
    /// </summary>
    public float pooTime = 5f;
    public float moveSpeed = 1f;
    public float moveTime = 3f;
    public float restTime = 3f;
    public float burrowCheckTime = 10f;
    /// <summary>
    /// Chance per check, taken every burrowCheckTime seconds, that an idle poro starts digging.
    /// </summary>
    public float burrowProbability = 0.01f;
    /// <summary>
    /// Multiplier applied to the payout while isHappy is set.
    /// </summary>
    public double happyBonus = 20;
    private Vector3 defaultPos = Vector3.zero;
    /// <summary>
    /// defaultPos and burrowPos are local positions of the sprite child, not of this object; the
    /// burrowed pose sits 0.1 lower.
    /// </summary>
    private Vector3 burrowPos = new Vector3(0, -0.1f, 0);

    [HideInInspector]
    public bool isBurrow = false;
    private bool isMoveToSnack = false;

    public Animator poroAnimator;
    public SpriteRenderer poroSpriteRenderer;
    public SpriteRenderer burrowSpriteRenderer;
    public GameObject shadow;
    public GameObject burrowImage;
    public GameObject burrowEffect;
    public ParticleSystem dustEffect;
    public ParticleSystem happyEffect;
    public Sprite idleSprite;
    public Sprite happySprite;

    private FarmManager farmManager;
    private ShopManager shopManager;

    private Coroutine spawnGoldCor;
    /// <summary>
    /// Normal payout interval captured in Awake, before MoveToFood can shorten pooTime, so the
    /// dance always restores this value.
    /// </summary>
    private float defaultPooTime;

    private bool isHappy = false;


    void Awake()
    {
        // Both managers are looked up by object name, so objects with exactly these names must
        // exist when the poro wakes.
        farmManager = GameObject.Find("FarmManager").GetComponent<FarmManager>();
        shopManager = GameObject.Find("ShopManager").GetComponent<ShopManager>();
        defaultPooTime = pooTime;
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(Move());
        // Only the gold coroutine handle is kept, because MoveToFood stops and restarts it; the
        // others run for the object's lifetime.
        spawnGoldCor = StartCoroutine(SpawnGold());
        StartCoroutine(Burrow());
        StartCoroutine(SortingPoroLayer());
    }

    IEnumerator Move()
    {
        float timer = 0.0f;
        float tempMoveTime = 0;
        bool goRight = false;
        bool goLeft = false;
        bool goUp = false;
        bool goDown = false;

        while (true)
        {
            if (isBurrow == false && isMoveToSnack == false)
            {
                // Short random pause so many poros don't start their legs in step.
                yield return new WaitForSeconds(Random.Range(0.0f, 0.8f));

                tempMoveTime = Random.Range(moveTime * 0.7f, moveTime * 1.4f);

                float right = Random.Range(-moveSpeed, moveSpeed);
                float up = Random.Range(-moveSpeed, moveSpeed);


                // Edge flags from the previous leg force the new direction away from that edge;
                // they are cleared right after so they act on one leg only.
                if (goLeft)
                {
                    right = Mathf.Abs(right) * -1.0f;
                }
                if (goRight)
                {
                    right = Mathf.Abs(right);
                }
                if (goDown)
                {
                    up = Mathf.Abs(up) * -1.0f;
                }
                if (goUp)
                {
                    up = Mathf.Abs(up);
                }

                goRight = false;
                goLeft = false;
                goUp = false;
                goDown = false;

                // The sprite faces the sign of the horizontal step, matching the flipX rule in
                // MoveToFood and MoveTo.
                if (right > 0)
                {
                    poroSpriteRenderer.flipX = true;
                }
                else
                {
                    poroSpriteRenderer.flipX = false;
                }

                // Leaves the leg early when a burrow or a snack walk begins, so this coroutine
                // never fights them over the transform.
                while (timer < tempMoveTime && (isBurrow == false && isMoveToSnack == false))
                {
                    // Speed factor 2(tT - t²) is zero at both ends of the leg and peaks mid-leg.
                    // With T = 3 it reaches 4.5 at t = 1.5, and the whole leg moves T³/3 = 9 times
                    // the random step.
                    float interpolation = (-timer * timer + (timer * tempMoveTime)) * 2.0f;
                    timer += Time.deltaTime;

                    transform.Translate(right * Time.deltaTime * interpolation, up * Time.deltaTime * interpolation, 0.0f);
                    // The clamp only runs after a step crosses a bound, pinning the poro to the
                    // edge instead of letting it leave the area.
                    if (transform.position.x > maxX || transform.position.x < minX || transform.position.y > maxY || transform.position.y < minY)
                    {
                        transform.position = new Vector3
                        (
                           Mathf.Clamp(transform.position.x, minX, maxX),
                           Mathf.Clamp(transform.position.y, minY, maxY),
                           transform.position.z);
                    }

                    yield return null;

                }

                // Reset here so the next leg's curve starts from zero, also after an early exit.
                timer = 0.0f;

                if (transform.position.x > maxX - 0.3f)
                {
                    goLeft = true;
                }
                if (transform.position.x < minX + 0.3f)
                {
                    goRight = true;
                }
                if (transform.position.y > maxY - 0.3f)
                {
                    goDown = true;
                }
                if (transform.position.y < minY + 0.3f)
                {
                    goUp = true;
                }


            }

            // Runs even while burrowed or heading to a snack, so the outer loop only polls the
            // flags once per rest period.
            yield return new WaitForSeconds(Random.Range(restTime * 0.7f, restTime * 1.4f));

        }


    }


    IEnumerator SpawnGold()
    {
        // A random first wait of 0.1 to 0.5 times pooTime staggers payouts between poros and after
        // each restart.
        yield return new WaitForSeconds(Random.Range(0.1f * pooTime, 0.5f * pooTime));

        while (true)
        {
            if (isBurrow == false)
            {

                GameObject tempPoroGold = ObjectPooler.current.GetPooledFarmGoldText();
                // A null from the pool only skips the floating text; gold is still credited below.
                if (tempPoroGold != null)
                {
                    tempPoroGold.transform.position = new Vector3(transform.position.x + 0.4f, transform.position.y, transform.position.z);
                    tempPoroGold.transform.rotation = Quaternion.identity;

                    if (isHappy == true)
                    {
                        // Displayed amount uses the same formula as the credited gold below, so
                        // both must be changed together. With entry 4 at 10, entry 5 at 0.5,
                        // happyBonus 20, no exp bonus and ability 1, happy shows 300 and normal
                        // shows 10; ToString("0") rounds only the text, not the credited value.
                        tempPoroGold.GetComponentInChildren<Text>().text = "" + (shopManager.shopPro[4].sumAbility * (1 + (shopManager.shopPro[5].sumAbility)) * (happyBonus) * (1 + ExpManager.Instance.increaePoroGold) * poroGoldProduceAbility).ToString("0");
                    }
                    else
                    {
                        tempPoroGold.GetComponentInChildren<Text>().text = "" + (shopManager.shopPro[4].sumAbility * (1 + ExpManager.Instance.increaePoroGold) * poroGoldProduceAbility).ToString("0");
                    }

                    tempPoroGold.SetActive(true);
                }

                GameObject tempFarmCoin = ObjectPooler.current.GetPooledFarmCoin();
                if (tempFarmCoin != null)
                {
                    tempFarmCoin.transform.position = transform.position;
                    tempFarmCoin.transform.rotation = Quaternion.identity;
                    tempFarmCoin.SetActive(true);
                }


                if (isHappy == true)
                {
                    DataManager.Instance.currentGold += (shopManager.shopPro[4].sumAbility * (1 + (shopManager.shopPro[5].sumAbility)) * (happyBonus) * (1 + ExpManager.Instance.increaePoroGold) * poroGoldProduceAbility);
                }
                else
                {
                    DataManager.Instance.currentGold += shopManager.shopPro[4].sumAbility * (1 + ExpManager.Instance.increaePoroGold) * poroGoldProduceAbility;
                }

                // Refreshes the farm display after currentGold changes.
                farmManager.ResetText();
                SoundManager.Instance.PorogoldSound();

            }

            yield return new WaitForSeconds(Random.Range(0.7f * pooTime, 1.3f * pooTime));
        }
    }


    public IEnumerator MoveToFood(Vector3 targetPosition)
    {
        // Sets the shared counter to zero, not one poro's share.
        DataManager.Instance.burrowedPoroNum = 0;
        isMoveToSnack = true;

        // Lands within 0.5 left or right of the snack and up to 0.5 above it, so several poros
        // don't stack on one point.
        Vector3 newTargetPos = new Vector3(targetPosition.x + Random.Range(-0.5f, 0.5f), targetPosition.y + Random.Range(0f, 0.5f), targetPosition.z);

        if (isBurrow == true)
        {
            poroSpriteRenderer.transform.localPosition = defaultPos;
            shadow.SetActive(true);
            burrowImage.SetActive(false);
            isBurrow = false;
        }


        Vector3 startPos = transform.position;
        // Walk speed of 0.8 to 1.2 of the path per second, so arrival takes about 0.83 to 1.25
        // seconds.
        float randomLerpRatio = Random.Range(0.8f, 1.2f);
        float lerpVal = 0.0f;

        if (startPos.x > newTargetPos.x)
        {
            poroSpriteRenderer.flipX = false;
        }
        else
        {
            poroSpriteRenderer.flipX = true;
        }

        while (lerpVal < 1)
        {
            lerpVal += randomLerpRatio * Time.deltaTime;
            // Vector3.Lerp clamps its ratio, so the last frame puts the poro exactly on the target
            // even when lerpVal passes 1.
            transform.position = Vector3.Lerp(startPos, newTargetPos, lerpVal);
            yield return null;
        }

        // Second check for a dig that Burrow finished while the walk was running, which sets
        // isBurrow after the first check.
        if (isBurrow == true)
        {
            poroSpriteRenderer.transform.localPosition = defaultPos;
            shadow.SetActive(true);
            burrowImage.SetActive(false);
            isBurrow = false;
        }

        SoundManager.Instance.PoroEatCookieSound();
        happyEffect.Play();
        isHappy = true;

        // With pooTime 0.5 the restarted SpawnGold first waits 0.05 to 0.25 s, then 0.35 to 0.65 s
        // per tick. A restart is needed because the old loop may be sleeping through a long wait.
        // The normal interval is kept from Awake, as a cookie dropped during the dance finds
        // pooTime already at 0.5.
        float tempPooTime = defaultPooTime;
        pooTime = 0.5f;
        float timer = 0.0f;
        poroSpriteRenderer.sprite = happySprite;
        StopCoroutine(spawnGoldCor);
        spawnGoldCor = StartCoroutine(SpawnGold());

        timer = 0.0f;
        // dir 1 dances left first, dir -1 mirrors everything. The legs run 0.25 s, then eight
        // alternating 0.5 s legs, then 0.25 s at 0.5 units per second, so the half legs cancel and
        // the poro ends near the snack after about 4.5 seconds.
        bool randomDir = Random.Range(0f, 1f) >= 0.5f;
        int dir;
        if(randomDir)
        {
            dir = 1;
        }
        else
        {
            dir = -1;
        }

        // flipX false while moving left, matching the facing rule used when walking.
        poroSpriteRenderer.flipX = !randomDir;
        while (timer <= 0.25f)
        {
            transform.Translate(Vector3.left*dir*Time.deltaTime*0.5f);
            timer += Time.deltaTime;
            yield return null;
        }

        timer = 0.0f;
        poroSpriteRenderer.flipX = randomDir;
        while (timer <= 0.5f)
        {
            transform.Translate(Vector3.right * dir * Time.deltaTime * 0.5f);
            timer += Time.deltaTime;
            yield return null;
        }

        timer = 0.0f;
        poroSpriteRenderer.flipX = !randomDir;
        while (timer <= 0.5f)
        {
            transform.Translate(Vector3.left * dir * Time.deltaTime * 0.5f);
            timer += Time.deltaTime;
            yield return null;
        }

        timer = 0.0f;
        poroSpriteRenderer.flipX = randomDir;
        while (timer <= 0.5f)
        {
            transform.Translate(Vector3.right * dir * Time.deltaTime * 0.5f);
            timer += Time.deltaTime;
            yield return null;
        }

        timer = 0.0f;
        poroSpriteRenderer.flipX = !randomDir;
        while (timer <= 0.5f)
        {
            transform.Translate(Vector3.left * dir * Time.deltaTime * 0.5f);
            timer += Time.deltaTime;
            yield return null;
        }

        timer = 0.0f;
        poroSpriteRenderer.flipX = randomDir;
        while (timer <= 0.5f)
        {
            transform.Translate(Vector3.right * dir * Time.deltaTime * 0.5f);
            timer += Time.deltaTime;
            yield return null;
        }

        timer = 0.0f;
        poroSpriteRenderer.flipX = !randomDir;
        while (timer <= 0.5f)
        {
            transform.Translate(Vector3.left * dir * Time.deltaTime * 0.5f);
            timer += Time.deltaTime;
            yield return null;
        }

        timer = 0.0f;
        poroSpriteRenderer.flipX = randomDir;
        while (timer <= 0.5f)
        {
            transform.Translate(Vector3.right * dir * Time.deltaTime * 0.5f);
            timer += Time.deltaTime;
            yield return null;
        }

        timer = 0.0f;
        poroSpriteRenderer.flipX = !randomDir;
        while (timer <= 0.5f)
        {
            transform.Translate(Vector3.left * dir * Time.deltaTime * 0.5f);
            timer += Time.deltaTime;
            yield return null;
        }

        timer = 0.0f;
        poroSpriteRenderer.flipX = randomDir;
        while (timer <= 0.25f)
        {
            transform.Translate(Vector3.right * dir * Time.deltaTime * .5f);
            timer += Time.deltaTime;
            yield return null;
        }
        // Happiness ends before the interval is restored and SpawnGold restarted, so the new loop
        // pays the normal amount.
        happyEffect.Stop();
        isHappy = false;

        pooTime = tempPooTime;
        poroSpriteRenderer.sprite = idleSprite;
        StopCoroutine(spawnGoldCor);
        spawnGoldCor = StartCoroutine(SpawnGold());

        // Cleared last so Move and Burrow resume only after the dance and the gold restart.
        isMoveToSnack = false;

    }


    public IEnumerator MoveTo(Vector3 targetPosition)
    {

        // Wider scatter than MoveToFood: up to 1 left or right and 0.5 above or below. It leaves
        // isMoveToSnack unchanged.
        Vector3 newTargetPos = new Vector3(targetPosition.x + Random.Range(-1f, 1f), targetPosition.y + Random.Range(-0.5f, 0.5f), targetPosition.z);


        Vector3 startPos = transform.position;
        // 0.7 to 1 of the path per second, so arrival takes about 1 to 1.43 seconds.
        float randomLerpRatio = Random.Range(0.7f, 1f);
        float lerpVal = 0.0f;

        if (startPos.x > newTargetPos.x)
        {
            poroSpriteRenderer.flipX = false;
        }
        else
        {
            poroSpriteRenderer.flipX = true;
        }

        while (lerpVal < 1)
        {
            lerpVal += randomLerpRatio * Time.deltaTime;
            transform.position = Vector3.Lerp(startPos, newTargetPos, lerpVal);
            yield return null;
        }



    }


    IEnumerator Burrow()
    {
        while (true)
        {


            // Random.Range(0, 1) is below burrowProbability with that chance, so 0.01 means one
            // dig per hundred checks on average.
            if ((isBurrow == false && isMoveToSnack == false) && (burrowProbability > Random.Range(0f, 1f)))
            {
                float lerpVal = 0.0f;

                poroAnimator.enabled = true;
                shadow.SetActive(false);
                burrowImage.SetActive(true);
                burrowEffect.SetActive(true);

                dustEffect.Play();
                StartCoroutine(PlayDigSound());
                // Sinks the sprite 0.6 of the path per second, about 1.7 seconds in all, and stops
                // early if a snack walk begins.
                while (lerpVal <= 1 && isMoveToSnack == false)
                {
                    poroSpriteRenderer.transform.localPosition = Vector3.Lerp(defaultPos, burrowPos, lerpVal);
                    lerpVal += Time.deltaTime * 0.6f;
                    yield return null;
                }
                // Turning the animator off leaves the sprite at the lerped pose instead of letting
                // an animation move it.
                poroAnimator.enabled = false;
                burrowEffect.SetActive(false);
                dustEffect.Stop();

                // Set even after an interrupted dig; MoveToFood's second check surfaces that case.
                isBurrow = true;
                // Counted per finished dig; MoveToFood resets the shared count to zero and surfaces
                // a poro whose dig it cut short, so that dig is not counted.
                if (isMoveToSnack == false)
                {
                    DataManager.Instance.burrowedPoroNum += 1;
                }

            }



            yield return new WaitForSeconds(burrowCheckTime);

        }


    }


    /// <summary>
    /// Five dig sounds 0.2 s apart, about one second, overlapping the start of the sinking.
    /// </summary>
    IEnumerator PlayDigSound()
    {
        for (int i = 0; i < 5; i++)
        {
            SoundManager.Instance.PoroDigSound();
            yield return new WaitForSeconds(0.2f);
        }

    }


    /// <summary>
    /// Puts the poro straight into the burrowed pose without the dig animation, effects or the
    /// burrowedPoroNum increment, then asks FarmManager to recompute its burrow ratio.
    /// </summary>
    public void BurrowState()
    {
        poroSpriteRenderer.transform.localPosition = burrowPos;
        shadow.SetActive(false);
        burrowImage.SetActive(true);
        poroAnimator.enabled = false;
        isBurrow = true;
        farmManager.CalculateBurrowRatio();
    }


    IEnumerator SortingPoroLayer()
    {
        while (true)
        {

            // Lower on screen draws in front: y = 1.23 gives order -123 and y = -0.5 gives 50. The
            // int cast truncates, so heights under 0.01 apart share an order.
            poroSpriteRenderer.sortingOrder = (int)((-transform.position.y) * 100);
            if (burrowSpriteRenderer.gameObject.activeSelf == true)
            {
                // Keeps the burrow image one step above the poro, only while that object is
                // active.
                burrowSpriteRenderer.sortingOrder = poroSpriteRenderer.sortingOrder + 1;
            }
            // Rechecked ten times a second rather than every frame.
            yield return new WaitForSeconds(0.1f);
        }
    }

}
