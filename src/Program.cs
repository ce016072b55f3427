// The start: builds the game's scene and plays Unity's part.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Hosts the game headless. Load builds the scene, each Act injects one input and runs one
/// simulated second, and Screen summarises the result; the static fields keep the handles that Act
/// and Screen read.
/// </summary>
public static class Program
{
    public static MainController main;
    static SimpleRotation simpleRotation;
    static RotationAcceleration rotationAcceleration;
    /// <summary>
    /// Keyed by the names that "down" and "up" actions use; each entry pairs the component that
    /// animates the press with the handler an "up" runs.
    /// </summary>
    public static Dictionary<string, (AnimClick anim, Action click)> buttons;
    /// <summary>
    /// The button pressed and not yet released; while it is set, Screen adds its scale.
    /// </summary>
    static AnimClick held;

    public static void Main(string[] args)
    {
        // Application.Quit raises quitting, so the process ends when the game quits; tests call
        // Load without Main, so there a quit only logs.
        Application.quitting += () => Environment.Exit(0);
        // Missing arguments give empty ids, and Ad.LoadAd reports a failed load for an empty id.
        Load(args.ElementAtOrDefault(0) ?? "", args.ElementAtOrDefault(1) ?? "");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Act(line);
            Console.WriteLine(Screen());
        }
    }

    /// <summary>
    /// Rebuilds the whole scene from nothing, so it can be called again for a fresh game. Every
    /// object must exist and be wired before Engine.Load runs Awake and Start on them.
    /// </summary>
    public static void Load(string idBaner, string idInterstitial)
    {
        // Input and SystemInfo are static and survive this, so callers set sensor values
        // themselves.
        Engine.scene.Clear();
        GameObject camera = new GameObject("Main Camera");
        Camera.main = camera.AddComponent<Camera>();
        main = camera.AddComponent<MainController>();
        main.goScreen = new[] { new GameObject("Menu"), new GameObject("Game") };
        main.imgCam = new GameObject("Feed").AddComponent<RawImage>();
        main.goModelPref = new GameObject("Bottle").transform;
        main.throtleSlider = new GameObject("Throttle").AddComponent<Scrollbar>();
        AdMobeController ads = new GameObject("Ads").AddComponent<AdMobeController>();
        // The ad unit ids are non-public instance fields, so reflection sets them; a misspelt name
        // makes GetField return null and SetValue then throw.
        foreach ((string field, string id) in new[] { ("idBaner", idBaner), ("idInterstitial", idInterstitial) })
            typeof(AdMobeController).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ads, id);
        MoreGames moreGames = new GameObject("More Games").AddComponent<MoreGames>();
        moreGames.account = "Selvario Games";
        buttons = new();
        // Play selects screen 1, which is "Game" in goScreen.
        foreach ((string name, Action click) in new (string, Action)[] { ("Play", () => main.SetScreen(1)), ("Restart", main.BtnRestart), ("Back", main.BtnExit_Click), ("MoreGames", moreGames.MoreGames_Show) })
            buttons[name] = (new GameObject(name).AddComponent<AnimClick>(), click);
        simpleRotation = new GameObject("Simple Rotation").AddComponent<SimpleRotation>();
        simpleRotation.speed = 3;
        rotationAcceleration = new GameObject("Acceleration").AddComponent<RotationAcceleration>();
        rotationAcceleration.txtAcc = rotationAcceleration.gameObject.AddComponent<Text>();
        // One back camera, so the game finds a device to stream from.
        WebCamTexture.devices = new[] { new WebCamDevice { name = "Back Camera" } };
        Engine.Load();
    }

    /// <summary>
    /// Takes one space-separated command (down NAME, up NAME, key KEYCODE, tilt X Y Z or gyro X Y Z
    /// W) and then runs 50 frames of 1/50 s.
    /// </summary>
    public static void Act(string line)
    {
        string[] word = line.Split(' ');
        // Invariant culture, so "0.5" parses the same on every machine.
        float number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
        try
        {
            if (word[0] == "down")
                (held = buttons[word[1]].anim).OnPointerDown(new PointerEventData());
            else if (word[0] == "up")
            {
                held = null;
                buttons[word[1]].anim.OnPointerUp(new PointerEventData());
                // The handler runs only on "up", after the release.
                buttons[word[1]].click();
            }
            else if (word[0] == "key")
                Input.keysDown.Add(Enum.Parse<KeyCode>(word[1]));
            else if (word[0] == "tilt")
                Input.acceleration = new Vector3(number(1), number(2), number(3));
            else
                Input.gyro.attitude = word[0] == "gyro" ? new Quaternion(number(1), number(2), number(3), number(4)) : throw new FormatException();
        }
        catch (Exception e) when (e is FormatException or KeyNotFoundException or IndexOutOfRangeException or ArgumentException)
        {
            Console.WriteLine("Unknown action: " + line);
            // A rejected line runs no frames.
            return;
        }
        // Fixed 20 ms steps make results repeatable; the positions that the tests expect depend on
        // this count.
        for (int frame = 0; frame < 50; frame++)
            Engine.Frame(1 / 50f);
    }

    public static string Screen()
    {
        Transform bottle = main.goModel;
        // A destroyed bottle can still be referenced by goModel after it has left Engine.scene, so
        // both checks are needed before "no bottle" is shown.
        string shown = bottle != null && Engine.scene.Contains(bottle.gameObject) ? $"bottle at {bottle.position} yaw {bottle.eulerAngles.y:F1}" : "no bottle";
        // First throws if no screen is active.
        return $"{main.goScreen.First(g => g.activeSelf).name} | camera {Camera.main.transform.eulerAngles} | feed {main.webCamTexture?.isPlaying == true} | {shown}"
            + $" | simple rotation {simpleRotation.transform.eulerAngles} | {rotationAcceleration.txtAcc.text} turns to {rotationAcceleration.transform.eulerAngles}"
            + (held == null ? "" : $" | {held.gameObject.name} held at {held.transform.localScale}");
    }
}
