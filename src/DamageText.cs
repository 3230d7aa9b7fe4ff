/*
 * Deactivates this object's parent, hiding it and everything beneath it.
 */
using UnityEngine;

public class DamageText : MonoBehaviour
{
    // Deactivate parent gameObject
    public void DisableGameObject()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
