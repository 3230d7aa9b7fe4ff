/*
 * Starts loading the farm scene asynchronously as soon as this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashController : MonoBehaviour {
    // Use this for initialization
    void Start() {
        SceneManager.LoadSceneAsync("farm");
    }
}
