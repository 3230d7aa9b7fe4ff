/*
 * When touched, picks a random index within gameManager.portalSkill, has GameManager spawn that
 * skill, then destroys the portal.
 */
using UnityEngine;

public class PortalController : MonoBehaviour
{
    GameManager gameManager;
    void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }
    private void OnTouchDown()
    {
        int rand = Random.Range(0, gameManager.portalSkill.Length);
        gameManager.SpawnPortalSkill(rand);
        Destroy(gameObject);
    }

    public void DestroyGameObject()
    {
        Destroy(gameObject);
    }
}
