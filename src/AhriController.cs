/*
 * Moves the character right every frame and lets other code knock it back, dash it forward or slow
 * it for a time. Knockback and slow are ignored while GameManager is invincible, and knockback is
 * also ignored while isR is true. A new slow replaces any running one instead of stacking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AhriController : MonoBehaviour
{
    public float moveSpeed = 1f;
    public float dashPower = 8f;

    public float originalMovespeed = 1f;
    Coroutine slowCor;

    Rigidbody2D rigid = null;
    GameManager gameManager = null;

    private void Awake()
    {
        rigid = GetComponent<Rigidbody2D>();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }
    // Use this for initialization
    void Start ()
    {
        originalMovespeed = moveSpeed;
        StartCoroutine(MoveRight());
	}
    private IEnumerator MoveRight()
    {
        while (true)
        {
            // With moveSpeed 1 and increaseMovespeed 0.2, it moves 1.2 units per second.
            gameObject.transform.Translate(Time.deltaTime * (moveSpeed * (1 + ExpManager.Instance.increaseMovespeed)), 0f, 0f);
            yield return null;
        }
    }
    public void Knockback(float knockbackPower)
    {
        if (gameManager.isR == false)
        {
            if (gameManager.invincible == false)
            {
                // Power 10 with reduceKnockback 0.3 gives an impulse of 7 to the left.
                rigid.AddForce(new Vector2(-(knockbackPower - (knockbackPower * ExpManager.Instance.reduceKnockback)), 0f), ForceMode2D.Impulse);
            }
        }
    }
    public void DashForward()
    {
        // Velocity is cleared first, so leftover knockback does not cancel the dash.
        rigid.velocity = Vector2.zero;
        rigid.AddForce(new Vector2(dashPower, 0f), ForceMode2D.Impulse);
    }
    public void BecomeSlowState(float originalAhriSpeed, float slowStateAhriSpeed, float slowDurationTime)
    {
        if (gameManager.invincible == true)
        {
            return;
        }
        if (slowCor == null)
        {
            slowCor = StartCoroutine(Slow(originalAhriSpeed, slowStateAhriSpeed, slowDurationTime));
        }
        else
        {
            // The stopped coroutine never restores speed; the new one restores the
            // originalAhriSpeed it was given.
            StopCoroutine(slowCor);
            slowCor = StartCoroutine(Slow(originalAhriSpeed, slowStateAhriSpeed, slowDurationTime));
        }
    }
    private IEnumerator Slow(float originalAhriSpeed, float slowStateAhriSpeed, float slowDurationTime)
    {
        moveSpeed = slowStateAhriSpeed;
        yield return new WaitForSeconds(slowDurationTime);
        moveSpeed = originalAhriSpeed;
    }
}
