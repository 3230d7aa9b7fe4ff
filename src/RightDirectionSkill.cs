/*
 * A projectile pushed right each frame that damages and knocks back every enemy it touches, until
 * it is removed after four seconds. Damage is fixed at Start from AD, damageRatio and a portal
 * upgrade level. Skill numbers other than 0 and 4 leave it at zero.
 */
using UnityEngine;

public class RightDirectionSkill : MonoBehaviour
{
    public float moveSpeed;
    public int skillNum;
    public double damageRatio;
    public float knockPower;
    private double damage;
    private GameManager gameManager;
    private Rigidbody2D rigid;
    void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        rigid = GetComponent<Rigidbody2D>();
    }
    void Start()
    {
        if (skillNum == 0)//miniGun
        {
            damage = gameManager.AD * damageRatio * (ExpManager.Instance.magicPortal0 + 1f);
        }
        else if (skillNum == 4)//roadRoller
        {
            damage = gameManager.AD * damageRatio * (ExpManager.Instance.magicPortal4 + 1f);
        }
        Destroy(gameObject, 4f);
    }

    void Update()
    {
        rigid.AddForce(Vector2.right * Time.deltaTime * moveSpeed);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // It is not destroyed on a hit, so one projectile can strike several enemies.
        if (coll.CompareTag("Enemy"))
        {
            coll.GetComponent<Enemy>().TakeDamage(damage, false);
            coll.GetComponent<Enemy>().Knockback(knockPower);
        }
    }
}
