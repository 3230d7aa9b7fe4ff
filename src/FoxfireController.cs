using System.Collections;
using UnityEngine;

/// <summary>
/// W's foxfire, taken from the pool: flies at the nearest enemy (straight right when there is
/// none) and goes back to the pool when it hits one or after lifeTime.
/// </summary>
public class FoxfireController : MonoBehaviour
{
    public float moveSpeed = 6f;
    public float lifeTime = 3f;

    GameManager gameManager;

    void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void OnEnable()
    {
        StartCoroutine(Fly());
    }

    IEnumerator Fly()
    {
        // The pool turns new foxfires off in the same frame, so they neither sound nor fly.
        yield return null;
        SoundManager.Instance.WSound();

        Transform target = FindNearestEnemy();
        float timer = 0f;
        while (timer < lifeTime)
        {
            if (target != null)
            {
                // Closes a share of the gap each frame, so it homes in on a moving enemy.
                transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * moveSpeed);
            }
            else
            {
                transform.Translate(Time.deltaTime * moveSpeed, 0, 0);
            }
            timer += Time.deltaTime;
            yield return null;
        }
        gameObject.SetActive(false);
    }

    Transform FindNearestEnemy()
    {
        Transform nearest = null;
        float nearestDistance = float.MaxValue;
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            float distance = Vector3.SqrMagnitude(enemy.transform.position - transform.position);
            if (distance < nearestDistance)
            {
                nearest = enemy.transform;
                nearestDistance = distance;
            }
        }
        return nearest;
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Enemy"))
        {
            coll.GetComponent<Enemy>().TakeDamage(gameManager.AP * ExpManager.Instance.WRatio * (1 + ExpManager.Instance.increaseW), false);
            gameObject.SetActive(false);
        }
    }
}
