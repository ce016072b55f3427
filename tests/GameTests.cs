/*
 * xUnit tests that drive the game through Program's Load, Act and Screen and read the console log.
 * The constructor gives each test a fresh scene and captured Console output, and the tests count
 * logged lines to see which ads were shown and whether the game quit. Parallel runs are disabled
 * because the engine, Input and Program all keep static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// The interstitial id passed to Load is "interstitial", hence the doubled word.
    /// </summary>
    const string AdMobShown = "AdMob interstitial interstitial shows\n";
    readonly StringWriter log = new();

    public GameTests()
    {
        // SetOut applies to the whole process, so each log holds only what was written after its
        // own constructor.
        Console.SetOut(log);
        // Sensor values are static and carry over between tests, so they are reset before Load;
        // 0.7071 on x and w is a 90° turn about X.
        SystemInfo.supportsGyroscope = true;
        Input.gyro.attitude = new Quaternion(0.7071f, 0, 0, 0.7071f);
        Input.acceleration = new Vector3(0, -1, 0);
        Load("banner", "interstitial");
    }

    /// <summary>
    /// Splitting on the text gives one piece more than its occurrences: "a x b x" splits into 3
    /// pieces, which counts 2.
    /// </summary>
    int Count(string text) => log.ToString().Split(text).Length - 1;

    [Fact]
    public void PlayShowsTheGameWithTheCameraFeedAndTheBottleInFront()
    {
        main.throtleSlider.value = 1;
        Act("gyro 0.6533 0.2706 0.2706 0.6533");
        Act("up Play");
        Assert.StartsWith("Game | camera (0.0, 317.0, 0.0) | feed True | bottle at (-13.6, 0.0, 14.6) yaw 315.0", Screen());
        Assert.Equal(1, Count(AdMobShown));
        Assert.Equal("Back Camera", main.webCamTexture.deviceName);
        Assert.Same(main.webCamTexture, main.imgCam.material.mainTexture);
        Assert.Equal(0, main.throtleSlider.value);
    }

    [Fact]
    public void RestartShowsAnInterstitialAndPlacesANewBottle()
    {
        Act("up Play");
        Transform old = main.goModel;
        Act("up Restart");
        Assert.DoesNotContain(old.gameObject, Engine.scene);
        Assert.Contains("bottle at", Screen());
        // Two shows: Play alone logs one in the first test, so Restart adds the second.
        Assert.Equal(2, Count(AdMobShown));
    }

    [Fact]
    public void BackAndEscapeLeaveTheGameForTheMenuAndQuitFromIt()
    {
        // One exit by each route, so the Unity Ads count of 2 is one per exit; a Back from the
        // menu then quits.
        foreach (string back in new[] { "up Back", "key Escape" })
        {
            Act("up Play");
            Act(back);
            Assert.Matches("^Menu .* no bottle", Screen());
        }
        Assert.Equal(2, Count("Unity Ads interstitial shows"));
        Assert.Equal(0, Count("Application quits"));
        Act("up Back");
        Assert.Equal(1, Count("Application quits"));
    }

    [Fact]
    public void TheCameraAndSimpleRotationFollowTheDevice()
    {
        Act("up Play");
        Act("gyro 0 0 0 1");
        // Identity attitude reads as a 90° pitch, so the expected 85.9 for both means neither has
        // finished turning after one second of frames.
        Assert.Matches(@"camera \(85.9, 0.0, 0.0\) .* simple rotation \(85.9, 0.0, 0.0\)", Screen());
    }

    [Fact]
    public void RotationAccelerationShowsAndSmoothsTheAcceleration()
    {
        Act("tilt 0.5 -0.5 -0.5");
        Assert.Contains("(0.5, -0.5, -0.5) turns to (40.9, 10.0, 319.1)", Screen());
    }

    [Fact]
    public void SensorHelperTakesTheGyroscopeOrElseTheTiltOfTheAcceleration()
    {
        Input.acceleration = new Vector3(0, 0, -1);
        SensorHelper.ActivateRotation();
        // Attitude 90° about X converts to -90° about X, which the Euler(90,0,0) factor cancels,
        // so forward stays at z = 1.
        Assert.Equal(1, (SensorHelper.rotation * new Vector3(0, 0, 1)).z, 0.01f);
        SystemInfo.supportsGyroscope = false;
        SensorHelper.ActivateRotation();
        // Without a gyroscope, acceleration (0,0,-1) gives Atan2(1,0) = 90° of pitch, which turns
        // forward to y = -1.
        Assert.Equal(-1, (SensorHelper.rotation * new Vector3(0, 0, 1)).y, 0.01f);
    }

    [Fact]
    public void AdMobReportsAFailedBannerAndShowsTheInterstitialOnceLoaded()
    {
        // Reloads with an empty banner id; the ad loads settle only in the next Engine.Frame.
        Load("", "interstitial");
        Engine.Frame(0.02f);
        Assert.Equal(1, Count("Interstitial Failed to load: No ad unit id"));
        AdMobeController.ShowInterstitial();
        // InterstitialAd.Show clears loaded, so this second call shows nothing; the test then
        // expects a second show after one more frame.
        AdMobeController.ShowInterstitial();
        Assert.Equal(1, Count(AdMobShown));
        Engine.Frame(0.02f);
        Assert.Equal(2, Count(AdMobShown));
    }

    [Fact]
    public void AdControllerShowsTheInterstitialOfEachProvider()
    {
        // One frame settles the first loads, and clearing the log leaves only these two calls, in
        // call order.
        Engine.Frame(0.02f);
        log.GetStringBuilder().Clear();
        AdController.ShowInterstitial(false);
        AdController.ShowInterstitial(true);
        Assert.Equal("Unity Ads interstitial shows\n" + AdMobShown, log.ToString());
    }

    [Fact]
    public void MoreGamesOpensTheDeveloperPage()
    {
        Act("up MoreGames");
        // The id is the account set in Program.Load, with its space written as "+".
        Assert.Equal(1, Count("Opens https://play.google.com/store/apps/developer?id=Selvario+Games"));
    }

    [Fact]
    public void AButtonShrinksWhileHeldDownAndComesBackWhenReleased()
    {
        Act("down Play");
        // Pressing without releasing keeps held set, so Screen ends with this button's scale.
        Assert.EndsWith("Play held at (0.8, 0.8, 1.0)", Screen());
        Act("up Play");
        Assert.Equal(new Vector3(1, 1, 1), buttons["Play"].anim.transform.localScale);
    }
}
