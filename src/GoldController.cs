/*
 * Pooled coin behaviour: each time a coin is enabled it gets a random push. After 1.5 s it
 * switches to the Item layer and starts its pickup coroutine. That coroutine waits until the coin
 * is near Ahri, shrinks it, then restores the Water layer and full scale before deactivating it,
 * so the next reuse from the pool starts clean.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GoldController : MonoBehaviour {

    Rigidbody2D rigid;
    Transform ahriTransform;
    public float force = 2f;

    void Awake() {
        rigid = GetComponent<Rigidbody2D>();
        ahriTransform = GameObject.Find("Ahri").GetComponent<Transform>();
    }

    void OnEnable() {
        // AddForce uses the default Force mode here. With force 2, x falls in 0.4 to 4 and y in 1
        // to 2.
        rigid.AddForce(new Vector3(Random.Range(0.2f * force, 2.0f * force),
            Random.Range(0.5f * force, 1.0f * force), 0));
        Invoke("ChangeLayer", 1.5f);
    }

    void OnDisable() {
        // A coin put back in the pool before its delay ends drops the pending layer change, so no
        // pickup starts while it is inactive.
        CancelInvoke();
    }

    void ChangeLayer() {
        gameObject.layer = LayerMask.NameToLayer("Item");
        StartCoroutine(GetGold());
    }
    

    IEnumerator GetGold() {
        // The squared-distance limit of 0.2 is a real distance of about 0.45. Polling every 0.1 s
        // instead of every frame keeps the check cheap.
        while(Vector3.SqrMagnitude(gameObject.transform.position - ahriTransform.position) > 0.2f) {
            yield return new WaitForSeconds(0.1f);
        }
        
        while(transform.localScale.x > 0.1f) {
            transform.localScale -= Vector3.one * Time.deltaTime * 2f;
            yield return null;
        }

        // Restoring the layer and scale here matters because OnEnable does not reset them.
        gameObject.layer = LayerMask.NameToLayer("Water");
        transform.localScale = Vector3.one;
        gameObject.SetActive(false);
    }
}
