using UnityEngine;

/// <summary>
/// Follows Ahri along x, keeping its starting offset, until the stage is won.
/// </summary>
public class CameraRigController : MonoBehaviour
{
    public bool gameEnd;

    Transform ahriTransform;
    float offsetX;

    void Start()
    {
        ahriTransform = GameObject.Find("Ahri").transform;
        offsetX = transform.position.x - ahriTransform.position.x;
    }

    void Update()
    {
        if (gameEnd)
            return;

        transform.position = new Vector3(ahriTransform.position.x + offsetX, transform.position.y, transform.position.z);
    }
}
