/*
 * Drives a two-part loading curtain and scene changes. Both curtain methods set the static
 * isLoading flag, which neither method here sets back to false. Each snaps the top and bottom
 * tweens to one end of their path and then plays them, then sends LoadingFlag to the object named
 * ExpManager.
 */
using UnityEngine;
using System.Collections;

public class LoadingPanelController : MonoBehaviour {

    /// <summary>
    /// Static, so it is shared across all instances and keeps its value across scene loads.
    /// </summary>
    public static bool isLoading = false;
    
    public EasyTween topTween;
    public EasyTween bottomTween;

    public Vector3 topStartPos = new Vector3(0, 960.5f, 0);
    public Vector3 topEndPos = new Vector3(0, 320.5f, 0);

    public Vector3 bottomStartPos = new Vector3(0, -986.5f, 0);
    public Vector3 bottomEndPos = new Vector3(0, -296f, 0);

    /// <summary>
    /// A coroutine: callers must run it through StartCoroutine, or nothing happens. It starts from
    /// the closed end positions and animates in scaled time.
    /// </summary>
    public IEnumerator LoadingPanelOut() {

        isLoading = true;

        topTween.rectTransform.anchoredPosition3D = topEndPos;
        bottomTween.rectTransform.anchoredPosition3D = bottomEndPos;
        topTween.ChangeSetState(true);
        bottomTween.ChangeSetState(true);
        topTween.SetUnscaledTimeAnimation(false);
        bottomTween.SetUnscaledTimeAnimation(false);
        // The 0.1 s wait separates placing and configuring the panels from starting their
        // animation.
        yield return new WaitForSeconds(0.1f);
        topTween.OpenCloseObjectAnimation();
        bottomTween.OpenCloseObjectAnimation();
        GameObject.Find("ExpManager").SendMessage("LoadingFlag");
    }

    /// <summary>
    /// The mirror of LoadingPanelOut: it starts from the off-screen start positions, uses unscaled
    /// time, and plays at once with no wait.
    /// </summary>
    public void LoadingPanelIn() {
        
        isLoading = true;

        topTween.rectTransform.anchoredPosition3D = topStartPos;
        bottomTween.rectTransform.anchoredPosition3D = bottomStartPos;
        topTween.ChangeSetState(false);
        bottomTween.ChangeSetState(false);
        topTween.SetUnscaledTimeAnimation(true);
        bottomTween.SetUnscaledTimeAnimation(true);
        topTween.OpenCloseObjectAnimation();
        bottomTween.OpenCloseObjectAnimation();
        GameObject.Find("ExpManager").SendMessage("LoadingFlag");
    }

    public void GotoNextScene(string sceneName) {
        StartCoroutine(LoadNewScene(sceneName));
    }

    IEnumerator LoadNewScene(string sceneName) {
        // This short delay, in scaled time, comes before LoadScene replaces the current scene.
        yield return new WaitForSeconds(0.1f);
        UnityEngine.SceneManagement.
            SceneManager.LoadScene(sceneName);

    }
}
