using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: builds what the Unity scene holds, runs the player loop and turns typed
/// commands into a player's touches. The tests build their scene through this class too.
/// </summary>
public static class Host
{
    public static GameObject canvas;

    /// <summary>
    /// A new scene: a camera, the Canvas with its scaler and FrameManager, the GameController and the ad
    /// manager, then the first frame, in which GameController.Start opens the main frame.
    /// </summary>
    public static void Start(string dataPath, SystemLanguage language, int width = 750, int height = 1334)
    {
        PlayerLoop.Reset();
        BannerView.all.Clear();
        Application.persistentDataPath = dataPath;
        Application.systemLanguage = language;
        Screen.width = width;
        Screen.height = height;
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        canvas = new GameObject("Canvas");
        canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(750, 1334);
        canvas.AddComponent<FrameManager>().canvas = canvas.AddComponent<Canvas>();
        var controller = new GameObject("GameController").AddComponent<GameController>();
        controller.mainCamera = camera;
        controller.iosID = new List<string> { "0", "1" };
        controller.androidName = new List<string> { "com.example.othergame0", "com.example.othergame1" };
        new GameObject("GoogleMobileAdsMgr").AddComponent<GoogleMobileAdsMgr>();
        PlayerLoop.Tick();
    }

    /// <summary>
    /// The shown object whose path under the canvas ends with name (a name or a/b), the topmost of several.
    /// </summary>
    public static GameObject Find(string name) =>
        PlayerLoop.DrawOrder().LastOrDefault(o => ("/" + PathOf(o)).EndsWith("/" + name) && IsUnder(o.transform, canvas.transform));

    static bool IsUnder(Transform t, Transform root) => t.parent != null && (t.parent == root || IsUnder(t.parent, root));

    static string PathOf(GameObject go) => go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;

    /// <summary>
    /// Runs one command: tap NAME, drag NAME TARGET, swipe NAME left|right|up|down, slide NAME VALUE,
    /// wait SECONDS or show. Returns what it prints.
    /// </summary>
    public static string Do(string command)
    {
        var words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return "";
        if (words[0] == "show") return Show();
        if (words[0] == "wait") { PlayerLoop.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture)); return ""; }
        if (words.Length < 2) return "what? " + command;
        var go = Find(words[1]);
        if (go == null) return "nothing shown is named " + words[1];
        Vector2 from = go.transform.position;
        switch (words[0])
        {
            case "tap":
                PlayerLoop.Tap(go);
                return "";
            case "drag":
                var target = words.Length > 2 ? Find(words[2]) : null;
                if (target == null) return "nothing shown is named " + (words.Length > 2 ? words[2] : "");
                PlayerLoop.Drag(go, from + new Vector2(0, 100), target.transform.position);
                return "";
            case "swipe":
                var step = new Dictionary<string, Vector2> { ["left"] = new Vector2(-200, 0), ["right"] = new Vector2(200, 0),
                    ["up"] = new Vector2(0, 200), ["down"] = new Vector2(0, -200) };
                if (words.Length < 3 || !step.ContainsKey(words[2])) return "swipe NAME left|right|up|down";
                PlayerLoop.Drag(go, from + step[words[2]]);
                return "";
            case "slide":
                go.GetComponent<Slider>().value = float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture);
                PlayerLoop.Tick();
                return "";
        }
        return "what? " + command;
    }

    /// <summary>
    /// The shown objects under the canvas, a line each and indented under their parents, with their
    /// texts, sprites and values (and where on the canvas for what can collide); then the ads and sounds
    /// playing.
    /// </summary>
    public static string Show()
    {
        var lines = new List<string>();
        foreach (var go in PlayerLoop.DrawOrder().Where(o => IsUnder(o.transform, canvas.transform)))
        {
            int depth = PathOf(go).Count(c => c == '/') - 1;
            string line = new string(' ', depth * 2) + go.name;
            if (go.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
            if (go.GetComponent<Image>() is Image image)
                line += (image.sprite != null ? " [" + image.sprite.name + "]" : "") + (image.color.r < 1 ? " (grey)" : "");
            if (go.GetComponent<Toggle>() is Toggle toggle) line += toggle.isOn ? " (on)" : " (off)";
            if (go.GetComponent<Slider>() is Slider slider) line += " =" + slider.value;
            if (go.GetComponent<RadioButton>() is RadioButton radio) line += radio.isTrue ? " (on)" : " (off)";
            if (go.GetComponent<Collider2D>() != null) line += " at " + (Vector2)canvas.transform.InverseTransformPoint(go.transform.position);
            lines.Add(line);
        }
        foreach (var ad in BannerView.all.Where(a => a.IsShown)) lines.Add("ad shown: " + ad.AdUnitId);
        foreach (var source in PlayerLoop.Roots.SelectMany(r => r.GetComponentsInChildren<AudioSource>()).Where(s => s.isPlaying && s.clip != null))
            lines.Add("sound: " + source.clip.name + (source.mute ? " (muted)" : ""));
        return string.Join("\n", lines);
    }
}
