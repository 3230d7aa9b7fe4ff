using UnityEngine;

/// <summary>
/// Base of every enemy: health that grows with the stage, damage taken from Ahri and her skills,
/// and the reward paid once at death.
/// </summary>
public class Enemy : MonoBehaviour
{
    // 첫 레벨단계의 체력
    public double hp = 30;
    public double attackDamage = 5;
    public double gold = 10;
    public double exp = 10;
    public bool isBoss;

    protected GameManager gameManager;
    protected GameObject ahri;
    protected SpriteRenderer spriteRenderer;
    protected ParticleSystem ahriAttackParticle;
    protected bool continousDamaged;

    Rigidbody2D rigid;
    bool isDead;

    protected virtual void Start()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        ahri = GameObject.Find("Ahri");
        spriteRenderer = GetComponent<SpriteRenderer>();
        ahriAttackParticle = GameObject.Find("AhriAttackParticle").GetComponent<ParticleSystem>();
        rigid = GetComponent<Rigidbody2D>();

        // Deaths lower the level step and wins raise it again, never below 0.
        int levelStep = DataManager.Instance.currentStage - 1 - DataManager.Instance.deadCount;
        if (levelStep < 0)
        {
            levelStep = 0;
        }
        hp = hp * Mathf.Pow(ExpManager.Instance.expEnemyIncreaseRatio, levelStep);
    }

    /// <summary>
    /// Only a basic attack can be critical; skills pass false and play no sound. The damage text
    /// gets the plain damage and scales a critical number itself.
    /// </summary>
    public void TakeDamage(double damage, bool basicAttack)
    {
        if (isDead)
            return;

        bool critical = basicAttack && Random.Range(0f, 1f) < ExpManager.Instance.criticalProbability;
        if (critical)
        {
            hp -= damage * (2f + ExpManager.Instance.criticalAdditionalDamage);
            SoundManager.Instance.AhriCriticalAttackSound();
        }
        else
        {
            hp -= damage;
            if (basicAttack)
            {
                SoundManager.Instance.AhriBasicAttackSound();
            }
        }

        gameManager.ShowDamageText(damage, transform.position, critical);

        if (hp <= 0)
        {
            Die();
        }
    }

    void Die()
    {
        isDead = true;

        gameManager.sumOfStageGold += gold * (1 + ExpManager.Instance.increaseEnemyGold);
        gameManager.sumOfStageExp += exp * (1 + ExpManager.Instance.increaseExp);

        GameObject coin = ObjectPooler.current.GetPooledCoin();
        if (coin != null)
        {
            coin.transform.position = transform.position;
            coin.SetActive(true);
        }

        if (isBoss)
        {
            SoundManager.Instance.BossDeadSound();
        }
        else
        {
            SoundManager.Instance.MinionDeadSound();
        }

        gameManager.CheckEndWave(transform.position);
        Destroy(gameObject);
    }

    public void Knockback(float power)
    {
        rigid.AddForce(new Vector2(power, 0f), ForceMode2D.Impulse);
    }

    // Stops moving, shooting and summoning once Ahri is dead.
    public void AhriDieAndStopWorking()
    {
        StopAllCoroutines();
    }
}
