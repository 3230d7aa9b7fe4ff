/*
 * Drives a summoner that spawns waves of random enemies beside itself and retreats briefly when
 * struck. SpawnEnemy, started in Start, loops forever. Each wave spawns spawnNumber enemies 0.1 s
 * apart and then waits spawnDelay. Hits from the Ahri-tagged collider deal damage and knockback,
 * always restart MoveBack, and are ignored for 0.08 s afterward through continousDamaged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SummonEnemy : Enemy
{
    public float knockPower;

    public GameObject[] spawnEnemy;
    public GameObject spawnEffect;

    public float spawnDelay = 6;
    public int spawnNumber = 6;

    public float backMoveSpeed = 2.5f;
    public float backMoveTime = 1.5f;

    Coroutine moveBackCor;

    protected override void Start()
    {
        base.Start();
        StartCoroutine(SpawnEnemy());
    }

    IEnumerator SpawnEnemy()
    {
        var currentSpawnNumber = 0;
        while (true)
        {
            while (currentSpawnNumber < spawnNumber)
            {
                SoundManager.Instance.KasusSpawnSound();
                
                currentSpawnNumber++;
                // The integer Random.Range excludes its upper bound, so any element can be chosen,
                // and the spawn lands 1 to 2 units to the right.
                var spawned = 
                    Instantiate(spawnEnemy[Random.Range(0, spawnEnemy.Length)], 
                    transform.position + Vector3.right 
                    * Random.Range(1f, 2f), Quaternion.identity);
                var effect = Instantiate(spawnEffect, spawned.transform.position, Quaternion.identity);
                // The effect object is destroyed 3 seconds after spawning.
                Destroy(effect, 3);
                gameManager.SpawnedEnemyGrowupAnim(spawned);
                yield return new WaitForSeconds(.1f);
            }
            // With the defaults, a wave of 6 takes about 0.6 s, followed by a 6 s pause.
            currentSpawnNumber = 0;
            yield return new WaitForSeconds(spawnDelay);
        }
    }

    /// <summary>
    /// Moves right for backMoveTime seconds at backMoveSpeed with the sprite flipped; it sets no
    /// flag that pauses other motion.
    /// </summary>
    IEnumerator MoveBack()
    {
        spriteRenderer.flipX = true;
        var timer = 0f;
        while (timer < backMoveTime)
        {
            transform.Translate(Time.deltaTime * backMoveSpeed, 0, 0);
            timer += Time.deltaTime;
            yield return null;
        }
        spriteRenderer.flipX = false;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("KnockbackTrigger"))
        {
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

            // A new hit restarts the retreat rather than running a second one beside it.
            if (moveBackCor != null)
            {
                StopCoroutine(moveBackCor);
            }
            moveBackCor = StartCoroutine(MoveBack());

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
