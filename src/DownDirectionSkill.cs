/*
 * A projectile tilted 45 degrees and pushed each frame by rightForce, removed after four seconds
 * unless a hit removes it first. Its damage is fixed at Start from GameManager's AP, damageRatio
 * and a portal upgrade level. skillNum picks the behaviour: 1 explodes and vanishes on the first
 * enemy or floor it touches, while 3 passes through enemies and explodes just after reaching the
 * floor.
 */
using UnityEngine;

public class DownDirectionSkill : MonoBehaviour
{
    public int skillNum;
    public double damageRatio;
    private double damage;
    private GameManager gameManager;
    private Rigidbody2D rigid;
    public Vector3 rightForce = new Vector3(10.0f, 0.0f, 0.0f);
    void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        rigid = GetComponent<Rigidbody2D>();
    }
    void Start()
    {
        transform.Rotate(new Vector3(0, 0, 45));
        if (skillNum == 1)//핵
        {
            // For example, AP 100, ratio 1.5 and magicPortal1 of 2 give 100 × 1.5 × 3 = 450. Any
            // skillNum other than 1 or 3 leaves damage at 0.
            damage = gameManager.AP * damageRatio * (ExpManager.Instance.magicPortal1 + 1f);
        }
        else if (skillNum == 3)//화염병
        {
            damage = gameManager.AP * damageRatio * (ExpManager.Instance.magicPortal3 + 1f);
        }
        Destroy(gameObject, 4f);
    }

    void Update()
    {
        rigid.AddForce(rightForce * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Enemy"))
        {
            coll.GetComponent<Enemy>().TakeDamage(damage, false);
            if (skillNum == 1)
            {
                gameManager.ActiveExplosionEffect(gameObject.transform.position, 0);
                Destroy(gameObject);
            }
        }
        if (coll.CompareTag("Floor"))
        {
            SoundManager.Instance.MinionShootSound();
            if (skillNum == 3)
            {
                gameManager.ActiveExplosionEffect(gameObject.transform.position, 1);
                Destroy(gameObject, 0.03f);
            }
            else if (skillNum == 1)
            {
                gameManager.ActiveExplosionEffect(gameObject.transform.position, 0);
                Destroy(gameObject);
            }
        }
    }
}
