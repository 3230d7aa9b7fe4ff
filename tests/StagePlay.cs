using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Tests that play in the stage scene, entered from a started game.
/// </summary>
public abstract class StagePlay : Play
{
    protected GameManager game;

    protected void EnterStage(Action<DataManager> saved = null)
    {
        if (saved == null) StartGame();
        else StartGame(saved);
        Host.LoadScene("stage");
        Host.Frame();
        game = Find("GameManager").GetComponent<GameManager>();
        Printed();
    }

    protected T Spawn<T>(GameObject prefab, float ahead) where T : Component
    {
        T spawned = UnityEngine.Object.Instantiate(prefab, game.ahri.transform.position + Vector3.right * ahead, Quaternion.identity).GetComponent<T>();
        Host.Frame();
        return spawned;
    }

    protected static Enemy[] Enemies() { return UnityEngine.Object.FindObjectsOfType<Enemy>(); }

    // Beats every enemy on the field, once they have all started.
    protected static void BeatAll()
    {
        Host.Frame();
        foreach (Enemy enemy in Enemies()) enemy.TakeDamage(1e9, false);
    }

    // Ends the current wave once it has come.
    protected void BeatWave()
    {
        Host.Run(4f);
        BeatAll();
        Host.Run(0.5f);
    }

    protected void Win()
    {
        for (int i = 0; i < 5; i++) BeatWave();
        Host.Run(8f);
    }
}
