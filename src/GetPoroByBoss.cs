/*
 * Launches this object up and to the right with one impulse, then stops it after a second and
 * waits until its x is no more than 0.2 to the right of Ahri's. It then moves to the Item layer,
 * shrinks away, waits half a second, asks GameManager to show the result panel, and deactivates
 * itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GetPoroByBoss : MonoBehaviour {

    Rigidbody2D rigid;
    Transform ahriTransform;

    public float force = 3.0f;

    void Awake() {
        rigid = GetComponent<Rigidbody2D>();
        ahriTransform = GameObject.Find("Ahri").GetComponent<Transform>();
    }

    void Start () {
        // Impulse applies the whole push in one step. The vertical part is 1.2 times the
        // horizontal, so with force 3 the push is (3, 3.6).
        rigid.AddForce(new Vector3(force, force * 1.2f, 0), ForceMode2D.Impulse);
        StartCoroutine(GotoAhri());
	}

    IEnumerator GotoAhri() {

        yield return new WaitForSeconds(1.0f);

        // Zeroing velocity ends the launch arc, but any gravity on the body still acts.
        rigid.velocity = Vector2.zero;
        
        // Example: at x 5.0 with Ahri at 4.9, the difference 0.1 ends the wait. If the object
        // starts left of Ahri, the wait ends at once.
        while(gameObject.transform.position.x - ahriTransform.position.x > 0.2f) {
            yield return null;
        }

        gameObject.layer = LayerMask.NameToLayer("Item");

        while(transform.localScale.x > 0.1f) {

            // Scale drops by 2 per second, so a scale of 1 reaches 0.1 in about 0.45 s.
            transform.localScale -= Vector3.one * Time.deltaTime * 2.0f;
            yield return null;
        }
        yield return new WaitForSeconds(0.5f);

        GameObject.Find("GameManager").SendMessage("ShowResultPanel");

        gameObject.SetActive(false);
    }
}
