/*
 * Moves this background piece 72 units along x whenever a collider tagged Swiper enters its
 * trigger, keeping y and z.
 */
using UnityEngine;

public class BGSwipe : MonoBehaviour
{
    public float BGBounds = 7.2f;
    
    private void OnTriggerEnter2D(Collider2D coll) // trigger check
    {
        if (coll.CompareTag("Swiper"))
        {
            transform.position = new Vector3(transform.position.x + 72f,
                transform.position.y, transform.position.z);
        }
    }
}
