/*
 * On each frame with touches, turns every touch into a world point, finds the collider there on
 * the layers in touchInputMask, and sends OnTouchDown with the hit point to that object when the
 * touch has just begun.
 */
using System.Collections.Generic;
using UnityEngine;

public class TouchInput : MonoBehaviour {
    public LayerMask touchInputMask;
    private List<GameObject> touchList = new List<GameObject>();
    private GameObject[] touchesOld;
    private RaycastHit2D hit;

    void Update() {
        if(Input.touchCount > 0) {
            touchList.Clear();
            foreach(Touch touch in Input.touches) {
                Vector3 touchPosWorld = Camera.main.ScreenToWorldPoint(touch.position);
                Vector2 touchPosWorld2D = new Vector2(touchPosWorld.x, touchPosWorld.y);

                // A zero direction makes the raycast a point test at the touch position; hit
                // objects without an OnTouchDown method are ignored.
                Ray2D ray = new Ray2D(touchPosWorld2D, Vector2.zero);
                hit = Physics2D.Raycast(ray.origin, ray.direction, 20f, touchInputMask);

                if(hit.collider != null) {
                    GameObject recipient = hit.transform.gameObject;
                    touchList.Add(recipient);

                    if(touch.phase == TouchPhase.Began) {
                        recipient.SendMessage("OnTouchDown", hit.point, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }

        
    }
}
