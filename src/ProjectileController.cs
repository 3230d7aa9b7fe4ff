using UnityEngine;

/// <summary>
/// An enemy's shot: flies left and hurts Ahri on touch, unless she is in Spirit Rush, which only
/// destroys it. slowDurationTime 0 means the shot does not slow.
/// </summary>
public class ProjectileController : MonoBehaviour
{
    public float knockPower;
    public float moveSpeed;
    public double attackDamage;
    public float slowAhriSpeed;
    public float slowDurationTime;
    public float lifeTime = 5f;

    GameManager gameManager;

    void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void Start()
    {
        Destroy(gameObject, lifeTime);
    }

    void Update()
    {
        transform.Translate(-Time.deltaTime * moveSpeed, 0, 0);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Ahri"))
        {
            SoundManager.Instance.ProjectileDamagedSound();
            if (!gameManager.isR)
            {
                gameManager.TakeDamage(attackDamage);
                gameManager.ahriController.Knockback(knockPower);
                if (slowDurationTime > 0f)
                {
                    gameManager.ahriController.BecomeSlowState(gameManager.ahriController.originalMovespeed, slowAhriSpeed, slowDurationTime);
                }
            }
            Destroy(gameObject);
        }
    }
}
