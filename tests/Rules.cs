/*
 * The rules that the game rests on: the shop's, the tiles', the speed steps, jumping, saving.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Uses the same fresh-scene setup as the other test classes.
/// </summary>
public class Rules : Play
{
    [Fact]
    public void CarouselWrapsBothWays()
    {
        // Left from the first character wraps to the last, Ghost; right wraps back to Chintu,
        // showing model0 and hiding model4.
        Do("characterchangefromleftbutton");
        Assert.Equal("Ghost", s.charactername.text);
        Do("characterchangefromrightbutton");
        Assert.Equal("Chintu", s.charactername.text);
        Assert.True(Shows("model0") && !Shows("model4"));
    }

    [Fact]
    public void EachCharacterCostsItsPriceAndNoLess()
    {
        // prices and flags are paired by carousel index i + 1, reached by one more right press
        // each round.
        var prices = new[] { 500, 650, 750, 1000 };
        var flags = new[] { "playerchinki", "playerrony", "playersingham", "playerbhootiya" };
        for (int i = 0; i < 4; i++)
        {
            Do("characterchangefromrightbutton");
            // One coin short must warn, play no buy sound and change neither coins nor flag; the
            // exact price must leave 0 coins and set the flag.
            PlayerPrefs.SetInt("CoinScore", prices[i] - 1);
            Do("characterbuyfunction");
            Assert.True(Shows("warning") && !Shows("buysound"));
            Assert.Equal((prices[i] - 1, 0), (PlayerPrefs.GetInt("CoinScore"), PlayerPrefs.GetInt(flags[i])));
            PlayerPrefs.SetInt("CoinScore", prices[i]);
            // The 2.1 s wait lets the buy sound end, since the next round expects it hidden.
            Do("characterbuyfunction", "wait 2.1");
            Assert.Equal((0, 1), (PlayerPrefs.GetInt("CoinScore"), PlayerPrefs.GetInt(flags[i])));
        }
    }

    [Fact]
    public void TileRulesHoldOverManySpawns()
    {
        Do("play");
        var tiles = s.tiles.transform;
        var order = new List<int>();
        for (int i = 0; i < 3; i++)
            order.Add(Prefab(tiles.GetChild(i)));
        for (int n = 0; n < 3000; n++)
        {
            var last = tiles.GetChild(2).position.z;
            // Putting the runner 19 short of the newest tile triggers exactly one spawn per step.
            // From 40, 80, 120 the runner goes to 101, giving 80, 120, 160, so the children always
            // span last - 40 to last + 40.
            Runner.transform.position = new Vector3(0, 0, last - 19);
            Do("wait 0.04");
            Assert.Equal(3, tiles.childCount);
            Assert.Equal((last - 40, last + 40), (tiles.GetChild(0).position.z, tiles.GetChild(2).position.z));
            order.Add(Prefab(tiles.GetChild(2)));
        }
        Assert.Equal(0, order[0]);
        Assert.Contains(1, order);
        Assert.Contains(14, order);
        // Stopping at i + 6 < Count keeps every index checked below in range.
        for (int i = 0; i + 6 < order.Count; i++)
        {
            // A 1 starts a safe stretch: no second 1 in it, and 13 on its fourth tile.
            if (order[i] == 1)
                Assert.Equal((false, false, 13), (order[i + 1] == 1, order[i + 2] == 1, order[i + 3]));
            // A 14 starts a tornado stretch, with 13 on its seventh tile.
            if (order[i] == 14)
                Assert.Equal(13, order[i + 6]);
        }
    }

    static int Prefab(Transform tile)
    {
        // Reads the prefab number from a clone name, e.g. "tile13(Clone)" gives 13.
        return int.Parse(tile.gameObject.name.Replace("tile", "").Replace("(Clone)", ""));
    }

    [Fact]
    public void SpeedStepsAtEachThresholdForRunnerAndCamera()
    {
        Do("play");
        Assert.Equal(6.7, Speed(0), 2);
        Assert.Equal(7.2, Speed(100.5f), 2);
        Assert.Equal(7.2, Speed(150), 2);
        // The next threshold is z plus the old one: past 100 at about 100.7, it is about 200.7.
        Assert.Equal(7.7, Speed(201), 2);
        Assert.Equal(7.7, Speed(350), 2);
        Assert.Equal(8.2, Speed(402), 2);
    }

    /// <summary>
    /// One 0.04 s wait is taken as a single 1/30 s step, so the distance moved times 30 is units
    /// per second. The camera must move the same distance, to four decimals.
    /// </summary>
    float Speed(float z)
    {
        Runner.transform.position = new Vector3(0, 0, z);
        Do("wait 0.04");
        var runner = Runner.transform.position.z;
        var camera = s.cameraHandle.transform.position.z;
        Do("wait 0.04");
        Assert.Equal(Runner.transform.position.z - runner, s.cameraHandle.transform.position.z - camera, 4);
        return (Runner.transform.position.z - runner) * 30;
    }

    [Fact]
    public void NoJumpInTheAirWhilePausedOrOnAButton()
    {
        // Velocity is cleared after the first tap, so 0 after a later tap means no jump: in the
        // air, on a button, while paused. After resuming, a tap sets 8 again.
        Do("play", "tap");
        var body = Runner.GetComponent<Rigidbody>();
        body.velocity = new Vector3();
        Do("tap");
        Assert.Equal(0, body.velocity.y);
        Do("ground", "tap button");
        Assert.Equal(0, body.velocity.y);
        Do("PauseButtonPressed", "tap");
        Assert.Equal(0, body.velocity.y);
        Do("ResumeButton", "tap");
        Assert.Equal(8, body.velocity.y);
    }

    [Fact]
    public void BestScoreKeptAndCoinsAddedOnce()
    {
        // A run score of 3 leaves the saved best of 10, and 2 coins make 42. An immediate second
        // crash after "ok" must not add the first run's coins again.
        PlayerPrefs.SetInt("highscore", 10);
        PlayerPrefs.SetInt("CoinScore", 40);
        s = new Scene();
        Do("play", "score", "score", "score", "coin", "coin", "obstacle");
        Assert.Equal((10, 42), (PlayerPrefs.GetInt("highscore"), PlayerPrefs.GetInt("CoinScore")));
        Assert.Equal(("10", "3", "42"), (s.best.text, s.runscore.text, s.menucoins.text));
        Do("ok", "obstacle");
        Assert.Equal(42, PlayerPrefs.GetInt("CoinScore"));
    }

    [Fact]
    public void RewardBeforeAnyAdLoadedPaysNothing()
    {
        // With no ad loaded, a reward logs the not-loaded message and adds no coins.
        PlayerPrefs.SetInt("CoinScore", 100);
        Do("reward");
        Assert.Contains("Dude ,ur ad is not loaded yet..!", Lines);
        Assert.Equal(100, PlayerPrefs.GetInt("CoinScore"));
    }

    [Fact]
    public void ShadowsChangeOnlyAtQualityLevelsZeroAndFive()
    {
        // Starting at level 5 sets 2 cascades and distance 70. Starting at level 3 leaves the
        // hand-set 4 cascades, and switching to level 0 after start is expected to change nothing.
        QualitySettings.SetQualityLevel(5);
        s = new Scene();
        Assert.Equal((2, 70f), (QualitySettings.shadowCascades, QualitySettings.shadowDistance));
        QualitySettings.SetQualityLevel(3);
        QualitySettings.shadowCascades = 4;
        s = new Scene();
        QualitySettings.SetQualityLevel(0);
        Assert.Equal((4, 70f), (QualitySettings.shadowCascades, QualitySettings.shadowDistance));
    }
}
