using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh world with its own save folder and reads what the game prints.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected Play()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Reset();
        Directory.CreateDirectory(saveFolder);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveFolder);
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        GoogleMobileAds.Api.RewardBasedVideoAd.failToLoad = false;
        UnityEngine.Random.InitState(7);
        Console.SetOut(output);
        Scenes.Register();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        string[] errors = Host.Errors.ToArray();
        Host.Reset();
        Directory.Delete(saveFolder, true);
        Assert.Empty(errors);
    }

    /// <summary>What the game printed since the last call.</summary>
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    // Starts the game as the player does and waits until the farm is shown.
    protected void StartGame()
    {
        Host.Reset();
        Host.LoadScene("splash");
        Host.Run(1f);
    }

    // Starts from a save file that holds a new game changed by saved.
    protected void StartGame(Action<DataManager> saved)
    {
        StartGame();
        saved(DataManager.Instance);
        SaveAndLoad.Instance.SaveData();
        Printed();
        StartGame();
    }

    // A scene of the test's own, built like the others; the managers come in with it.
    protected void Arena(Action build)
    {
        Host.RegisterScene("arena", () =>
        {
            Scenes.Managers();
            build();
        });
        Host.LoadScene("arena");
        Host.Frame();
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static string TextOf(string name) { return Find(name).GetComponent<Text>().text; }

    protected static void Click(string name) { Program.Command("click " + name); }
}
