/*
 * Runs each level-0 script through the same builder and clicks that the start uses, then checks
 * labels, preferences and console output. Each test stores preferences as text and loads level 0,
 * so Start reads those values. It then clicks objects by name and reads the results through Text,
 * PlayerPrefs or the captured output. Toasts, ad calls and sign-in lines are printed to the
 * console, which is why it is redirected.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each script through the level-0 builder and the clicks of the start.
public class SceneTests {
    /// <summary>
    /// Console.SetOut changes the writer for the whole process; the assembly attribute in
    /// PlayerSavesTests.cs stops tests from running at the same time, so no test writes into
    /// another test's writer.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public SceneTests() {
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        Application.levelBuilder = Program.BuildLevel;
    }

    /// <summary>
    /// This throws NullReferenceException if the object, the child or its UILabel is missing, so a
    /// wrong name fails the test.
    /// </summary>
    static string Text(string name, string child = null) {
        Transform target = GameObject.Find(name).transform;
        return (child == null ? target : target.FindChild(child)).gameObject.GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Pairs are split on spaces and then on '=': "gold=150" stores "150" under gold, and a pair
    /// with no '=' throws IndexOutOfRangeException. LoadLevel runs last so that Start reads these
    /// values.
    /// </summary>
    static void Load(string prefs) {
        foreach (string pair in prefs.Split(' '))
            PlayerPrefs.SetString(pair.Split('=')[0], pair.Split('=')[1]);
        Application.LoadLevel(0);
    }

    [Fact]
    public void ConvertAddsCoinsTimesValueToMoney() {
        // Expected result: 100 + 12 × 5 = 160 money and 0 coins, both in the labels and in the
        // stored preferences.
        Load("money=100 coins=12 value=5");
        Program.Click("convert");
        Assert.Equal(("160", "0"), (Text("money"), Text("coins")));
        Assert.Equal(("160", "0"), (PlayerPrefs.GetString("money"), PlayerPrefs.GetString("coins")));
    }

    [Theory]
    [InlineData("server", "mining", 0.5f, "500")]
    [InlineData("botnet", "mining", 0.75f, "700")]
    [InlineData("manipulate", "value", 6f, "500")]
    public void AssetItemBuysItsUpgrade(string asset, string effect, float changed, string newPrice) {
        // For server, mining goes from 1 to 0.5, money goes from 1000 − 100 to 900, the price goes
        // from 100 to 500 under the key "priceserver", and overallserver counts 1.
        Load("money=1000 mining=1 value=2 price" + asset + "=100");
        Program.Click(asset);
        Assert.Equal(changed, PlayerPrefs.GetFloat(effect));
        Assert.Equal("900", PlayerPrefs.GetString("money"));
        Assert.Equal((newPrice, newPrice), (Text(asset, "price"), PlayerPrefs.GetString("price" + asset)));
        Assert.Equal(1, PlayerPrefs.GetInt("overall" + asset));
    }

    [Fact]
    public void AssetItemShortOfMoneyOnlyToasts() {
        // Money of 50 is below the price of 100, so the test expects the toast and no other
        // change.
        Load("money=50 mining=1 priceserver=100");
        Program.Click("server");
        Assert.Contains("toast: You don't have enough money!", output.ToString());
        Assert.Equal(("50", 1f, "100", 0), (PlayerPrefs.GetString("money"), PlayerPrefs.GetFloat("mining"),
            Text("server", "price"), PlayerPrefs.GetInt("overallserver")));
    }

    [Fact]
    public void AdsExtraRemovesTheBanner() {
        // The ads price of 100 leaves 150 − 100 = 50 gold, and the next price shown is 200.
        Load("gold=150");
        Assert.Equal(("Actual level: All ads on", "Next level: Remove Banner ads", "100"),
            (Text("ads", "actLevel"), Text("ads", "nextLevel"), Text("ads", "price")));
        Program.Click("ads");
        Assert.Contains("ads: banner destroyed", output.ToString());
        Assert.Equal((50, 1, 1), (PlayerPrefs.GetInt("gold"), PlayerPrefs.GetInt("delBanners"), PlayerPrefs.GetInt("adLvl")));
        Assert.Equal(("Actual level: Remove Banner ads", "200"), (Text("ads", "actLevel"), Text("ads", "price")));
    }

    [Fact]
    public void OfflineMiningStopsAtItsMaximum() {
        // At level 4 the price is 150, so 200 − 150 = 50 gold is left, offlineMining goes from 80
        // to 100 and the level becomes 5. A second click at the maximum changes nothing.
        Load("gold=200 offlineLvl=4 offlineMining=80");
        Assert.Equal("150", Text("offlineMining", "price"));
        Program.Click("offlineMining");
        Assert.Equal((50, 100, 5), (PlayerPrefs.GetInt("gold"), PlayerPrefs.GetInt("offlineMining"), PlayerPrefs.GetInt("offlineLvl")));
        Assert.Equal(("Max level reached", "---"), (Text("offlineMining", "nextLevel"), Text("offlineMining", "price")));
        Program.Click("offlineMining");
        Assert.Equal((50, 5), (PlayerPrefs.GetInt("gold"), PlayerPrefs.GetInt("offlineLvl")));
    }

    [Fact]
    public void FreeBillPaysWithOneGold() {
        // One gold is spent (3 to 2), energy is refilled to maxenergy 42, the battery bar reads 1
        // and the bill moves to (10, -10, 0).
        Load("gold=3 maxenergy=42 energy=1 paybill=1");
        Program.Click("bill");
        Assert.Equal((2, 42f, 1, 0), (PlayerPrefs.GetInt("gold"), PlayerPrefs.GetFloat("energy"),
            PlayerPrefs.GetInt("billpayed"), PlayerPrefs.GetInt("paybill")));
        Assert.Equal(1f, GameObject.Find("battime").GetComponent<UIProgressBar>().value);
        Vector3 position = GameObject.Find("bill").transform.position;
        Assert.Equal((10f, -10f, 0f), (position.x, position.y, position.z));
    }

    [Fact]
    public void FreeBillWithoutGoldLoadsLevelFive() {
        // With no gold, the test expects a toast and then level 5, for which BuildLevel creates no
        // objects.
        Load("gold=0");
        Program.Click("bill");
        Assert.Contains("toast: You don't have enough gold!", output.ToString());
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void LeaderboardSignsInOnce() {
        Load("gold=0");
        // This clear drops Start's output, so only the clicks' lines remain, and the sign-in line
        // is expected once.
        output.GetStringBuilder().Clear();
        Program.Click("leaderboard");
        Program.Click("leaderboard");
        // Removing "\r" makes the comparison the same on any platform's line endings.
        Assert.Equal("local player signed in\nleaderboard shown\nleaderboard shown\n", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void AdTestShowsBannerAndInterstitialAndRetries() {
        Load("gold=0");
        // requestInterstital raises interstitialReceivedAdEvent itself, so "shown" is expected
        // right after the request.
        Assert.Contains("ads: banner smartBanner at BottomCenter\nads: interstitial requested for YOUR_ADMOB_INTERSTITIAL_UNIT_ID\nads: interstitial shown\n",
            output.ToString().Replace("\r", ""));
        // The reload sends OnDestroy to the first level's objects and builds new ones; after that,
        // the failure event is expected to cause exactly one request and one show.
        Application.LoadLevel(0);
        output.GetStringBuilder().Clear();
        AdMobAndroidManager.interstitialFailedToReceiveAdEvent("no fill");
        Assert.Equal("ads: interstitial requested for YOUR_ADMOB_INTERSTITIAL_UNIT_ID\nads: interstitial shown\n", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void AdTestLeavesOutRemovedAds() {
        // With both removal flags set, the test still expects the request, but no banner and no
        // shown line.
        Load("delBanners=1 delInter=1");
        Assert.Contains("ads: interstitial requested", output.ToString());
        Assert.DoesNotContain("ads: banner smartBanner", output.ToString());
        Assert.DoesNotContain("ads: interstitial shown", output.ToString());
    }
}
