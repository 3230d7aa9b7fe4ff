/*
 * Drives a ranged enemy that walks left until the player object is within horizontal range, fires
 * volleys of projectiles on a timer, and can retreat when struck. Start launches Move and
 * RangeAttack as parallel coroutines. Move refreshes inAttackRange every frame, and RangeAttack
 * reads that flag. A hit from the Ahri-tagged collider deals damage and knockback, then ignores
 * further hits for 0.08 seconds through continousDamaged. When backMoving is set, the hit also
 * restarts MoveBack, whose isBackMove flag pauses normal walking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RangeEnemy : Enemy
{
    public float knockPower;
    /// <summary>
    /// Set every frame by CheckAttackRange; while true, the enemy stops walking and may fire.
    /// </summary>
    bool inAttackRange;
    public ProjectileController projectileGB;

    public bool backMoving;

    /// <summary>
    /// True while MoveBack runs, so Move stops walking left during the retreat.
    /// </summary>
    bool isBackMove;
    Coroutine moveBackCor;

    public float moveSpeed = 1; // Move speed

    [Header("Projectile Property")]
    public float range = 4;         // Attack range
    public float attackDelay = 4;   // Attackdelay

    public float projectileSpeed = 20; 
    public int projectileNum = 1; 
    public float projectileInterval = 0.1f; 

    public float backMoveSpeed = 2.5f;
    public float backMoveTime = 1.5f;

    protected override void Start()
    {
        base.Start();
        StartCoroutine(Move());
        StartCoroutine(RangeAttack());
    }

    /// <summary>
    /// Holds still while a back move runs, then walks on.
    /// </summary>
    IEnumerator Move()
    {
        while (true)
        {
            // Check if in attack range
            CheckAttackRange();

            // Basic moving
            if (!inAttackRange && !isBackMove)
            {
                // A negative x step moves left at moveSpeed units per second, whatever the frame
                // rate.
                transform.Translate(-Time.deltaTime * moveSpeed, 0, 0);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Moves right at backMoveSpeed for backMoveTime seconds with the sprite flipped, e.g. 2.5 ×
    /// 1.5 = 3.75 units with the defaults.
    /// </summary>
    IEnumerator MoveBack()
    {
        spriteRenderer.flipX = true;
        isBackMove = true;
        var timer = 0f;
        while (timer < backMoveTime)
        {
            transform.Translate(Time.deltaTime * backMoveSpeed, 0, 0);
            timer += Time.deltaTime;
            yield return null;
        }
        isBackMove = false;
        spriteRenderer.flipX = false;
    }

    void CheckAttackRange()
    {

        // Only x distance counts, on either side; with range 4, a player 3.5 units away is in
        // range.
        if (Mathf.Abs(ahri.transform.position.x - transform.position.x) <= range)
        {
            inAttackRange = true;
        }
        else
        {
            inAttackRange = false;
        }
    }

    /// <summary>
    /// The timer grows in 0.5 s steps and must exceed attackDelay, so with a delay of 4 the first
    /// volley comes after nine steps, about 4.5 s.
    /// </summary>
    IEnumerator RangeAttack()
    {
        var timer = 0f;
        while (true)
        {
            if (inAttackRange && timer > attackDelay)
            {    
                SoundManager.Instance.MinionShootSound();
                
                for (int i = 0; i < projectileNum; i++)
                {
                    var projectile =
                        Instantiate(projectileGB, transform.position, Quaternion.identity);
                    projectile.knockPower = knockPower;
                    projectile.moveSpeed = projectileSpeed;
                    projectile.attackDamage = attackDamage;
                    // With 3 projectiles at 0.1 s, a volley takes 0.3 s, and the timer does not
                    // advance during it.
                    yield return new WaitForSeconds(projectileInterval);
                }
                // Resetting only after a full volley means the delay counts from the volley's end.
                timer = 0f;
            }
            yield return new WaitForSeconds(0.5f);
            timer += 0.5f;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("KnockbackTrigger"))
        {
            // Fixed-strength push from the knockback trigger, checked separately from the Ahri hit
            // below.
            Knockback(30);
        }
        // Hit Move
        if (coll.CompareTag("Ahri"))
        {
            // Check if continouos attack is on
            if (continousDamaged)
            {
                return;
            }

            // Taken damage
            TakeDamage(gameManager.AD, true);

            // Apply Aro Knockback power
            Knockback(gameManager.ahriKnockPower);

            // Get particle and hit effect
            ahriAttackParticle.transform.position = transform.position;
            ahriAttackParticle.Stop();
            ahriAttackParticle.Play();

            if (backMoving)
            {
                // A new hit restarts the retreat rather than running a second one beside it.
                if (moveBackCor != null)
                {
                    StopCoroutine(moveBackCor);
                }
                moveBackCor = StartCoroutine(MoveBack());
            }

            // Start continouos damage
            continousDamaged = true;
            // Clears continousDamaged after 0.08 s, so overlapping contacts in that window count
            // as one hit.
            Invoke("ReturnNormalState", 0.08f);
        }
    }

    void ReturnNormalState()
    {
        continousDamaged = false;
    }
}
