/*
 * At animation end, tells GameManager to apply the reward, then hides itself.
 */
using UnityEngine;

public class RewardAnimController : MonoBehaviour
{
    public void AnimationEnd()
    {
        GameObject.Find("GameManager").SendMessage("ApplyReward");
        gameObject.SetActive(false);
    }
}
