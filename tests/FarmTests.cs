/*
 * Drives the farm scene: the splash that leads to the farm, poros that wander and drop gold,
 * cookies that gather the poros and start a cooldown, and burrowing that stops the gold. Poros are
 * found by the Poro tag and read through PoroController. Cookies are fed with tap commands at
 * world points.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FarmTests : Play
{
    static PoroController[] Poros()
    {
        // Finds each active object tagged Poro and takes its PoroController.
        return GameObject.FindGameObjectsWithTag("Poro").Select(p => p.GetComponent<PoroController>()).ToArray();
    }

    [Fact]
    public void TheSplashLeadsToTheFarmWithItsMusic()
    {
        Host.LoadScene("splash");
        Assert.Equal("splash", SceneManager.GetActiveScene().name);
        Host.Run(1f);
        Assert.Equal("farm", SceneManager.GetActiveScene().name);
        Assert.Contains("sound: farmBGM", Printed());
        Assert.Null(Find("LoadingTop"));
    }

    [Fact]
    public void PorosWanderInsideTheirBoundsAndSpitGold()
    {
        StartGame(data => data.poroNum[0] = 1);
        PoroController poro = Poros().Single();
        GameObject goldText = null;
        // Steps one frame at a time, at most 600 frames, until the first floating gold text
        // appears, so the checks start right at the drop.
        for (int i = 0; i < 600 && goldText == null; i++)
        {
            Host.Frame();
            goldText = Find("FarmGoldText(Clone)");
        }
        // Each drop pays 10, shown both on the floating text and in GoldText.
        Assert.Equal("10", goldText.GetComponentInChildren<Text>().text);
        Assert.NotNull(Find("FarmCoin(Clone)"));
        Assert.Equal("10", TextOf("GoldText"));
        Assert.Contains("sound: porogold", Printed());
        Host.Run(1.1f);
        Assert.False(goldText.activeSelf);
        for (int i = 0; i < 20; i++)
        {
            Host.Run(1f);
            Vector3 p = poro.transform.position;
            // For 20 seconds the poro must stay within x −3.5 to 3.5 and y −2.3 to 1.3.
            Assert.InRange(p.x, -3.5f, 3.5f);
            Assert.InRange(p.y, -2.3f, 1.3f);
        }
        Assert.Equal(DataManager.Instance.currentGold.ToString("0"), TextOf("GoldText"));
        // At least 40 gold means at least four drops of 10.
        Assert.True(DataManager.Instance.currentGold >= 40);
    }

    [Fact]
    public void ACookieSendsEveryPoroToItHappyAndStartsTheCoolDown()
    {
        StartGame(data => { data.poroNum[0] = 3; data.burrowedPoroNum = 2; });
        // A cookie tapped at (1, 0) starts the 30-second wait and brings both burrowed poros up.
        Program.Command("tap 1 0");
        Assert.Equal(30f, DataManager.Instance.foodLeftTime, 1);
        Assert.Equal(0, DataManager.Instance.burrowedPoroNum);
        Host.Run(1.3f);
        foreach (PoroController poro in Poros())
        {
            // Within 1.3 seconds every poro must stand near the cookie, at x 0.3 to 1.7 and y −0.2
            // to 0.7.
            Assert.InRange(poro.transform.position.x, 0.3f, 1.7f);
            Assert.InRange(poro.transform.position.y, -0.2f, 0.7f);
        }
        Assert.Contains("sound: eatCookie", Printed());
        Host.Run(0.7f);
        // The happy poros then pay 300, shown as a floating text.
        Assert.Contains(Object.FindObjectsOfType<Text>(), text => text.text == "300");

        // A second tap during the wait only plays the error sound.
        Program.Command("tap -1 0");
        Assert.Contains("sound: error", Printed());
        Host.Run(30f);
        Assert.Equal(0f, DataManager.Instance.foodLeftTime);

        Program.Command("tap 1 0");
        Host.Run(2f);
        Click("FoodAdButton");
        // The food ad clears the wait so the next tap feeds again, and 8 seconds later every
        // pooTime is 5.
        Program.Command("tap 1 0");
        Assert.Contains("ad: rewardedVideo", Printed());
        Host.Run(8f);
        Assert.All(Poros(), poro => Assert.Equal(5f, poro.pooTime));
    }

    [Fact]
    public void PorosSavedBurrowedStayBurrowedUntilACookie()
    {
        StartGame(data => { data.poroNum[0] = 3; data.burrowedPoroNum = 2; });
        PoroController[] poros = Poros();
        // With burrowProbability at 0 no more poros dig in, so only the two saved as burrowed stay
        // down. The third poro earns between 10 and 30 gold in 13 seconds.
        foreach (PoroController poro in poros) poro.burrowProbability = 0f;
        Assert.Equal(2, poros.Count(poro => poro.isBurrow));
        Host.Run(13f);
        Assert.Equal(2, poros.Count(poro => poro.isBurrow));
        Assert.InRange(DataManager.Instance.currentGold, 10, 30);

        Program.Command("tap 0 0");
        // A single cookie must bring every poro up.
        Assert.DoesNotContain(poros, poro => poro.isBurrow);
    }

    [Fact]
    public void ABurrowedPoroPaysNothingUntilACookieBringsItUp()
    {
        StartGame(data => data.poroNum[0] = 1);
        PoroController poro = Poros().Single();
        // A burrowProbability of 1 makes the poro dig in within 12 seconds, and burrowedPoroNum is
        // saved as 1.
        poro.burrowProbability = 1f;
        Host.Run(12f);
        Assert.True(poro.isBurrow);
        Assert.Equal(1, DataManager.Instance.burrowedPoroNum);
        Assert.Contains("sound: poroDig", Printed());
        double gold = DataManager.Instance.currentGold;
        poro.burrowProbability = 0f;
        Host.Run(8f);
        // With the probability set back to 0 it cannot dig in again, and while still burrowed it
        // pays nothing for 8 seconds.
        Assert.Equal(gold, DataManager.Instance.currentGold);

        Program.Command("tap 0 0");
        Assert.False(poro.isBurrow);
        Host.Run(3f);
        // The tap brings the poro up at once, and within 3 seconds it pays again.
        Assert.True(DataManager.Instance.currentGold > gold);
    }
}
