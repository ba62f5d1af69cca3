/*
 * One test for each thing the game does, through the example's scene and commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene, with nothing saved, and reads what the game logs.
/// </summary>
public abstract class Play
{
    /// <summary>
    /// The scene under test; tests that must change saved values before start assign a new Scene
    /// here so its start-up code reads them.
    /// </summary>
    protected Scene s;
    /// <summary>
    /// Collects everything written to Console, so Lines can check what the game logged.
    /// </summary>
    StringWriter log = new StringWriter();

    /// <summary>
    /// Static fields, PlayerPrefs, the time scale and the ad instance outlive a single test, and
    /// test parallelization is disabled for the assembly, so each test resets all of them here
    /// before building its scene.
    /// </summary>
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        playermovement.coinscore = 0;
        scorecounter.scorecount = 0;
        Time.timeScale = 1;
        GoogleMobileAds.Api.RewardBasedVideoAd.Instance = new GoogleMobileAds.Api.RewardBasedVideoAd();
        // The console is redirected before the Scene is built, so lines logged at start-up are
        // captured too; AdJobs checks the ads initialisation line without running any command.
        Console.SetOut(log);
        s = new Scene();
    }

    /// <summary>
    /// Splits the captured log on Environment.NewLine, so Contains and Single match whole logged
    /// lines rather than substrings.
    /// </summary>
    protected string[] Lines => log.ToString().Split(Environment.NewLine);
    /// <summary>
    /// The active runner of the current scene; which of the five it is depends on the saved
    /// WhichPlayer value.
    /// </summary>
    protected GameObject Runner => s.runner;

    /// <summary>
    /// Each command string, such as "tap" or "wait 0.5", is passed to the scene in the order given.
    /// </summary>
    protected void Do(params string[] commands)
    {
        foreach (var c in commands)
            s.Do(c);
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so this tells whether an object is currently
    /// shown, not whether it exists.
    /// </summary>
    protected static bool Shows(string name)
    {
        return GameObject.Find(name) != null;
    }
}

public class MenuJobs : Play
{
    [Fact]
    public void MenuOpensOnTheSavedCharacterWithPanelsHidden()
    {
        // WhichPlayer 2 must be saved before the scene is rebuilt; only the runner at index 2 is
        // then expected to be active.
        PlayerPrefs.SetInt("WhichPlayer", 2);
        s = new Scene();
        Assert.Equal(new[] { false, false, true, false, false }, s.runners.Select(r => r.activeSelf));
        Assert.False(Shows("settingoptions") || Shows("charactercustomisationwindow"));
    }

    [Fact]
    public void SettingsPanelOpensAndClosesWithAClick()
    {
        // The click sound is expected on opening and expected to be gone after half a second.
        Do("settingbuttonpressed");
        Assert.True(Shows("settingoptions") && Shows("click"));
        Do("wait 0.5");
        Assert.False(Shows("click"));
        Do("settingclosebutton");
        Assert.False(Shows("settingoptions"));
    }

    [Fact]
    public void CharacterWindowSwapsTheCameras()
    {
        Do("charwindowopen");
        Assert.True(Shows("charactercustomisationwindow") && Shows("secondcamera"));
        Assert.False(Shows("mainmenu") || Shows("maincamera"));
        Do("characterwindowclose");
        Assert.True(Shows("mainmenu") && Shows("maincamera"));
        Assert.False(Shows("charactercustomisationwindow") || Shows("secondcamera"));
    }

    [Fact]
    public void SoundButtonsDecideTheRunsSounds()
    {
        // After the first tap the runner is in the air, so "ground" is needed before the second
        // tap can jump and play the sound.
        Do("soundofffunction");
        Assert.True(Shows("soundoff") && !Shows("soundon"));
        Do("play", "tap", "coin");
        Assert.False(Shows("jumpsound") || Shows("coinsound"));
        Do("soundonfunction", "ground", "tap", "coin");
        Assert.True(Shows("soundon") && Shows("jumpsound") && Shows("coinsound"));
    }

    [Fact]
    public void MusicButtonsDecideTheRunsMusic()
    {
        // "obstacle" then "ok" ends the run and starts a new one, so the run music reflects the
        // setting changed in between.
        Do("musicofffunction", "play");
        Assert.False(Shows("musicon") || Shows("Music") || Shows("runmusic"));
        Do("musiconfunction", "obstacle", "ok");
        Assert.True(Shows("Music") && Shows("runmusic"));
    }

    [Fact]
    public void ExitLogsAndQuits()
    {
        // Exiting is checked through the logged "exit" line and the scene's quit flag.
        Do("exitfromapplication");
        Assert.Contains("exit", Lines);
        Assert.True(s.quit);
    }

    [Fact]
    public void PauseStopsTimeUntilResumed()
    {
        // Pausing sets the time scale to 0 and swaps the pause button for the panel; resuming
        // restores 1, and closeResumepausemenu also hides the pause button.
        Do("PauseButtonPressed");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shows("pausepanel") && !Shows("pausebutton"));
        Do("ResumeButton");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shows("pausebutton") && !Shows("pausepanel"));
        Do("closeResumepausemenu");
        Assert.False(Shows("pausebutton"));
    }
}

public class ShopJobs : Play
{
    [Fact]
    public void CarouselShowsNamePriceAndOwnership()
    {
        // Right, a buy with no coins, then right again lands on index 2, Rony at 650. The failed
        // buy's warning is expected to be hidden by the next move.
        Do("characterchangefromrightbutton", "characterbuyfunction", "characterchangefromrightbutton");
        Assert.Equal(("Rony", "Cost:650 coins"), (s.charactername.text, s.cost.text));
        Assert.True(Shows("model2") && Shows("buy") && Shows("price") && Shows("select"));
        Assert.False(Shows("model1") || Shows("owned") || Shows("warning"));
        // Ownership and selection are written straight to PlayerPrefs; moving back left to index 1
        // must read them and swap buy and price for owned and selected.
        PlayerPrefs.SetInt("playerchinki", 1);
        PlayerPrefs.SetInt("WhichPlayer", 1);
        Do("characterchangefromleftbutton");
        Assert.True(Shows("owned") && Shows("selected"));
        Assert.False(Shows("buy") || Shows("price"));
    }

    [Fact]
    public void BuyingSpendsTheCoinsAndSavesOwnership()
    {
        // Chinki, one step right, costs 500, so 600 coins leave 100, saved and shown on the menu.
        PlayerPrefs.SetInt("CoinScore", 600);
        Do("characterchangefromrightbutton", "characterbuyfunction");
        Assert.Equal((100, 1), (PlayerPrefs.GetInt("CoinScore"), PlayerPrefs.GetInt("playerchinki")));
        Assert.Equal("100", s.menucoins.text);
        Assert.True(Shows("buysound") && Shows("owned"));
    }

    [Fact]
    public void SelectingSavesAndShowsThatRunnerAndItDances()
    {
        // Selecting index 1 saves WhichPlayer 1, activates only runner 1, and starts its dance
        // with dance music in place of Music; after 8.1 seconds both stop and Music returns.
        Do("characterchangefromrightbutton", "characterselected");
        Assert.Equal(1, PlayerPrefs.GetInt("WhichPlayer"));
        Assert.Equal(new[] { false, true, false, false, false }, s.runners.Select(r => r.activeSelf));
        Assert.True(Shows("selected") && !Shows("select"));
        var dance = s.models[1].GetComponent<Animator>();
        Assert.True(dance.GetBool("dance") && Shows("dancemusic") && !Shows("Music"));
        Do("wait 8.1");
        Assert.False(dance.GetBool("dance") || Shows("dancemusic"));
        Assert.True(Shows("Music"));
    }

    [Fact]
    public void ShowcaseShowsTheModelItsObjectNames()
    {
        // The new object is kept inactive until players is assigned, since Unity runs a
        // component's enable code only once its object becomes active. Only the third showcase
        // model is then expected to be active.
        Do("show Rony");
        var other = new GameObject("Chinki");
        other.SetActive(false);
        other.AddComponent<characterenablescript>().players = s.showcase;
        other.SetActive(true);
        Assert.Equal(new[] { false, false, true, false, false }, s.showcase.Select(m => m.activeSelf));
    }
}

public class RunJobs : Play
{
    [Fact]
    public void PlayPutsEveryoneAtTheStart()
    {
        // Calls the spawn directly instead of through "play": Canvas hides, every runner goes to z
        // -17, the camera to z -2.47, and the click sound plays.
        s.spawn.playerspawn();
        Assert.False(Shows("Canvas"));
        Assert.All(s.runners, r => Assert.Equal(-17f, r.transform.position.z));
        Assert.Equal(-2.47f, s.cameraHandle.transform.position.z);
        Assert.True(Shows("click"));
    }

    [Fact]
    public void RunnerRunsAndTheCameraFollows()
    {
        Do("play", "wait 1");
        var z = Runner.transform.position.z;
        // The expected z assumes 31 steps of 1/30 s at 6.7 units per second: -17 + 6.7 × 31 / 30 ≈
        // -10.077, with the camera kept 14 units ahead.
        Assert.Equal(-17 + 6.7 * 31 / 30, z, 3);
        Assert.Equal(14, s.cameraHandle.transform.position.z - z, 3);
        // The camera's x is set by hand and expected to stay 1, so following must not touch x; a
        // runner lifted to y 8 should bring the camera to y 10.
        s.cameraHandle.transform.position = new Vector3(1, 0, s.cameraHandle.transform.position.z);
        Do("wait 0.1");
        Assert.Equal(1, s.cameraHandle.transform.position.x);
        Runner.transform.position = new Vector3(0, 8, z);
        Do("wait 0.1");
        Assert.Equal(10, s.cameraHandle.transform.position.y);
    }

    [Fact]
    public void TapJumps()
    {
        Do("play", "tap");
        var anim = Runner.GetComponent<Animator>();
        // A tap sets vertical velocity to 8; the jump flag clears by 1.05 s, while the trail lasts
        // past that and is gone by 1.35 s.
        Assert.Equal(8, Runner.GetComponent<Rigidbody>().velocity.y);
        Assert.True(Shows("jumpsound") && Shows("trail") && anim.GetBool("jump"));
        Do("wait 1.05");
        Assert.False(anim.GetBool("jump"));
        Assert.True(Shows("trail"));
        Do("wait 0.3");
        Assert.False(Shows("trail"));
    }

    [Fact]
    public void CoinsCount()
    {
        // Both the "coin" and "cointrigger" commands count, giving 1 then 2, and the coin is
        // hidden after pickup.
        Do("play", "coin");
        Assert.Equal("1", s.coins.text);
        Assert.True(Shows("coinsound") && !Shows("coin"));
        Do("cointrigger");
        Assert.Equal("2", s.coins.text);
        Assert.False(Shows("coin"));
    }

    [Fact]
    public void ScoreGatesCount()
    {
        Do("play", "score", "score");
        Assert.Equal("2", s.score.text);
    }

    [Fact]
    public void GlideLiftsForThirteenSeconds()
    {
        // Gliding lifts the runner to y 10 with gravity off; it is still off at 12.9 s and back on
        // at 13.1 s.
        Do("play", "glide");
        var body = Runner.GetComponent<Rigidbody>();
        Assert.Equal(10, Runner.transform.position.y);
        Assert.True(Shows("glide"));
        Do("wait 12.9");
        Assert.False(body.useGravity);
        Do("wait 0.2");
        Assert.True(body.useGravity);
        Assert.False(Shows("glide"));
    }

    [Fact]
    public void TornadoCarriesForThirtySecondsThenFallsGetHeavier()
    {
        // With WhichPlayer 3 the tornado effect is tornado3. After 30.1 s the jump becomes 7, and
        // falling gains five times gravity: from -1 over 0.1 s, -1 - 9.81 × 5 × 0.1 = -5.905.
        PlayerPrefs.SetInt("WhichPlayer", 3);
        s = new Scene();
        Do("play", "tornado");
        Assert.True(Shows("tornado3") && !Shows("torando"));
        Do("wait 30.1");
        Assert.False(Shows("tornado3"));
        Assert.Equal(7, Runner.GetComponent<playermovement>().jump);
        var body = Runner.GetComponent<Rigidbody>();
        body.velocity = new Vector3(0, -1, 0);
        Do("wait 0.1");
        Assert.Equal(-1 - 9.81 * 5 * 0.1, body.velocity.y, 3);
    }

    [Fact]
    public void TilesStreamAheadOfTheRunner()
    {
        Do("play");
        // Three tiles start at z 40, 80 and 120, the first from prefab 0. With the runner at z 101
        // the oldest is removed and a new one placed at 160.
        Assert.Equal(new[] { 40f, 80f, 120f }, Tiles().Select(t => t.position.z));
        Assert.Equal("tile0(Clone)", Tiles()[0].gameObject.name);
        Runner.transform.position = new Vector3(0, 0, 101);
        Do("wait 0.1");
        Assert.Equal(new[] { 80f, 120f, 160f }, Tiles().Select(t => t.position.z));
    }

    /// <summary>
    /// Children are read in sibling order, oldest tile first.
    /// </summary>
    protected Transform[] Tiles()
    {
        var tiles = s.tiles.transform;
        return Enumerable.Range(0, tiles.childCount).Select(tiles.GetChild).ToArray();
    }

    [Fact]
    public void ObstacleEndsTheRunAndLeavingStartsAgain()
    {
        // 40 saved coins plus 2 picked up makes 42, and three score gates make a high score of 3.
        // The crash ends the tornado, logs the vibration and moves every runner to x and y
        // 0.3800049 at the crash z, where it stays.
        PlayerPrefs.SetInt("CoinScore", 40);
        Do("play", "coin", "coin", "score", "score", "score", "tornado", "obstacle");
        var z = Runner.transform.position.z;
        Assert.True(Shows("gameover") && Shows("crashsound") && Shows("gameoversound") && !Shows("tornado0"));
        Assert.Contains("the device vibrates", Lines);
        Assert.All(s.runners, r => Assert.Equal((0.3800049f, 0.3800049f, z), (r.transform.position.x, r.transform.position.y, r.transform.position.z)));
        Assert.Equal((42, 3), (PlayerPrefs.GetInt("CoinScore"), PlayerPrefs.GetInt("highscore")));
        Do("wait 1.1");
        Assert.Equal(z, Runner.transform.position.z);
        Assert.False(Shows("crashsound") || Shows("gameoversound"));
        // After "ok" the tiles are rebuilt at 40, 80 and 120 as new objects, sharing none with the
        // old set, and the runner moves again.
        var before = Tiles();
        Do("ok");
        Assert.Equal(new[] { 40f, 80f, 120f }, Tiles().Select(t => t.position.z));
        Assert.Empty(Tiles().Intersect(before));
        Assert.True(Runner.transform.position.z > z);
    }
}

public class DeviceJobs : Play
{
    [Fact]
    public void LightFlickersBetweenFourAndFive()
    {
        // Five samples 0.04 s apart must all fall between 4 and 5 and all differ, so the intensity
        // changes on every sample.
        var light = GameObject.Find("light").GetComponent<Light>();
        var seen = new HashSet<float>();
        for (int i = 0; i < 5; i++)
        {
            Do("wait 0.04");
            Assert.InRange(light.intensity, 4, 5);
            seen.Add(light.intensity);
        }
        Assert.Equal(5, seen.Count);
    }

    [Fact]
    public void RenderingSettingsAreSetAtStart()
    {
        // Each setting is first set to a different value, so the assertion proves that scene start
        // writes them: 30 fps, no vSync, no anti-aliasing, no cascades, shadow distance 15 at
        // quality level 0, and no sleep.
        Application.targetFrameRate = -1;
        QualitySettings.vSyncCount = QualitySettings.antiAliasing = QualitySettings.shadowCascades = 1;
        Screen.sleepTimeout = 0;
        QualitySettings.SetQualityLevel(0);
        s = new Scene();
        Assert.Equal((30, 0, 0, 0, 15f, SleepTimeout.NeverSleep), (Application.targetFrameRate, QualitySettings.vSyncCount,
            QualitySettings.antiAliasing, QualitySettings.shadowCascades, QualitySettings.shadowDistance, Screen.sleepTimeout));
    }

    [Fact]
    public void VolumeIsHalfTheSlider()
    {
        // A slider value of 0.8 is expected to give every music source a volume of 0.4.
        Do("volume 0.8");
        Assert.All(s.volume.music, a => Assert.Equal(0.4f, a.volume));
    }
}

public class AdJobs : Play
{
    const string interstitial = "interstitial shown: ca-app-pub-0000000000000000/0000000000";

    [Fact]
    public void InterstitialShowsFiveSecondsAfterEnabling()
    {
        // Logged at scene start. The interstitial is absent at 4.9 s and appears exactly once
        // after 5.1 s and the interstitial command.
        Assert.Contains("ads initialised: ca-app-pub-0000000000000000~0000000000", Lines);
        Do("wait 4.9");
        Assert.DoesNotContain(interstitial, Lines);
        Do("wait 0.2", "interstitial");
        Assert.Single(Lines, interstitial);
    }

    [Fact]
    public void GameOverShowsAVideoAdTwoSecondsLater()
    {
        // The game-over interstitial is absent 1.9 s after the crash and logged by 2.1 s.
        Do("play", "obstacle", "wait 1.9");
        Assert.DoesNotContain("interstitial shown: YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID", Lines);
        Do("wait 0.2");
        Assert.Contains("interstitial shown: YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID", Lines);
    }

    [Fact]
    public void ClaimShowsARewardedVideoAndPays25Coins()
    {
        // A claim pays nothing at 3.9 s; by 4.1 s the rewarded video is logged and 25 coins are
        // added, 100 to 125, on the menu too.
        PlayerPrefs.SetInt("CoinScore", 100);
        Do("claim", "wait 3.9");
        Assert.Equal(100, PlayerPrefs.GetInt("CoinScore"));
        Do("wait 0.2");
        Assert.Contains("rewarded video shown: ca-app-pub-0000000000000000/0000000000", Lines);
        Assert.Equal(125, PlayerPrefs.GetInt("CoinScore"));
        Assert.Equal("125", s.menucoins.text);
        // If the video is closed early it is still logged a second time, but no coins are paid.
        GoogleMobileAds.Api.RewardBasedVideoAd.Instance.closedEarly = true;
        Do("claim", "wait 4.1");
        Assert.Equal(2, Lines.Count(l => l == "rewarded video shown: ca-app-pub-0000000000000000/0000000000"));
        Assert.Equal(125, PlayerPrefs.GetInt("CoinScore"));
    }
}
