/*
 * Enabling the object launches the orb, and one coroutine moves it. It flies right, with a sound,
 * to a goal set once at launch. Then, with a second sound, it flies left until it is no farther
 * right than Ahri, whose position is read every frame, so it follows her.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Q's orb: flies right for flyDistance, then back to Ahri, hurting each enemy it touches, and
/// turns itself off when it is back.
/// </summary>
public class OrbController : MonoBehaviour
{
    public float moveSpeed = 8f;
    public float flyDistance = 4f;

    GameManager gameManager;

    void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void OnEnable()
    {
        StartCoroutine(FlyAndReturn());
    }

    IEnumerator FlyAndReturn()
    {
        SoundManager.Instance.QForwardSound();
        float endX = transform.position.x + flyDistance;
        while (transform.position.x < endX)
        {
            transform.Translate(Time.deltaTime * moveSpeed, 0, 0);
            yield return null;
        }

        SoundManager.Instance.QBackSound();
        while (transform.position.x > gameManager.ahri.transform.position.x)
        {
            transform.Translate(-Time.deltaTime * moveSpeed, 0, 0);
            yield return null;
        }
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Enemy"))
        {
            // Each trigger entry hits, so an enemy touched both going out and coming back takes
            // damage twice. Passing false means the hit is never critical and plays no basic
            // attack sound.
            coll.GetComponent<Enemy>().TakeDamage(gameManager.AP * ExpManager.Instance.QRatio * (1 + ExpManager.Instance.increaseQ), false);
        }
    }
}
