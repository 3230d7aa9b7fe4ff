// Stand-in for the EasyTween UI tween asset: it opens (shows) and closes (hides, when the
// animation ends) the object of its rectTransform, without drawing anything.
using UnityEngine;

public class EasyTween : MonoBehaviour
{
    public RectTransform rectTransform;
    public float animationDuration = 0.3f;
    bool opened;
    bool unscaledTime = true;
    int closing;

    public void OpenCloseObjectAnimation()
    {
        opened = !opened;
        int run = ++closing;
        if (opened)
        {
            rectTransform.gameObject.SetActive(true);
        }
        else
        {
            World.After(animationDuration, unscaledTime, null, () =>
            {
                if (run == closing && rectTransform != null) rectTransform.gameObject.SetActive(false);
            });
        }
    }

    public void ChangeSetState(bool opened) { this.opened = opened; }

    public void SetUnscaledTimeAnimation(bool unscaled) { unscaledTime = unscaled; }

    public float GetAnimationDuration() { return animationDuration; }
}
