using UnityEngine;

/// <summary>
/// Steps the particle system by real elapsed time so it keeps playing while Time.timeScale is 0, as
/// it is under the stage pause.
/// </summary>
public class ParticleAnimator : MonoBehaviour
{
    double lastTime;
    ParticleSystem particle;

    private void Awake()
    {
        particle = GetComponent<ParticleSystem>();
    }

    // Start is called before the first frame update
    void Start()
    {
        lastTime = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {
        float delta = Time.realtimeSinceStartup - (float)lastTime;
        // restart false continues from the current state; withChildren true also advances child
        // systems.
        particle.Simulate(delta, true, false);
        lastTime = Time.realtimeSinceStartup;
    }
}
