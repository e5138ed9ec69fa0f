/*
 * Turns one text command into input for the running game: scene loads, button presses, camera
 * answers, clicks, fake face results, contacts, frame runs, sleeps and a dump of the scene. Run
 * splits the line, picks a handler by its first word, and prints any failure instead of throwing
 * it. Face and NoFace share faceInView, so listeners hear onFaceFound and onFaceLost only when a
 * face appears or goes. Press, Face, NoFace and Contact check their arguments at once but pass
 * their effect to Host.Frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Affdex;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part, one command a line: buttons, the mouse, the camera dialog, face results,
/// frames, contacts, real time and a look at the scene.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Changed only inside the Host.Frame callbacks, so it follows the frames that have run, not
    /// the commands that have been parsed.
    /// </summary>
    static bool faceInView;

    public static void Run(string line)
    {
        // RemoveEmptyEntries means repeated spaces make no empty words, and a blank line gives
        // zero words and returns at once.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "scene": Host.Load(words[1]); break;
                case "press": Press(words[1]); break;
                case "camera": Camera(words); break;
                case "click": Host.Click(); break;
                case "face": Face(words); break;
                case "noface": NoFace(); break;
                case "frames": Host.Frames(int.Parse(words[1])); break;
                case "touch": Contact(words, Host.Touch); break;
                case "leave": Contact(words, Host.Leave); break;
                case "bump": Contact(words, Host.Bump); break;
                case "wait": Thread.Sleep(TimeSpan.FromSeconds(Number(words[1]))); break;
                case "show": Show(); break;
                default: throw new ArgumentException("unknown command");
            }
        }
        catch (Exception e)
        {
            // A command with too few words indexes past the end of words, which is shown as
            // "missing argument"; parse errors and the ArgumentExceptions here show their own
            // message.
            Console.WriteLine("cannot run '" + line + "': " + (e is IndexOutOfRangeException ? "missing argument" : e.Message));
        }
    }

    /// <summary>A UI button: that public method of the scene's UIControl, clicked during the next frame.</summary>
    static void Press(string method)
    {
        var ui = Host.FindAll<UIControl>().FirstOrDefault() ?? throw new ArgumentException("no UIControl in this scene");
        // Type.EmptyTypes matches only public methods that take no parameters, and the name is
        // case-sensitive. Only the first UIControl found is used.
        var button = typeof(UIControl).GetMethod(method, Type.EmptyTypes) ?? throw new ArgumentException("no button " + method);
        Host.Frame(() => button.Invoke(ui, null));
    }

    static void Camera(string[] words)
    {
        // Example: "camera allow 1280x720 30" answers true, 1280, 720, 30, while "camera deny"
        // answers false, 640, 480, 0. A size without an 'x' has no size[1] and reports "missing
        // argument".
        if (words[1] != "allow" && words[1] != "deny") throw new ArgumentException("answer allow or deny");
        string[] size = (words.Length > 2 ? words[2] : "640x480").Split('x');
        Host.AnswerCamera(words[1] == "allow", int.Parse(size[0]), int.Parse(size[1]), words.Length > 3 ? int.Parse(words[3]) : 0);
    }

    /// <summary>One frame with face 0: ox oy oz (orientation), py (feature point 14's y), or an expression's score.</summary>
    static void Face(string[] words)
    {
        // A new Face sets every expression to 0, so any expression that is not named scores 0.
        var face = new Face();
        foreach (string pair in words.Skip(1))
        {
            // Each argument is key=value, such as "ox=0.12" or "Smile=35"; an argument without '='
            // reports "missing argument".
            string[] parts = pair.Split('=');
            float value = Number(parts[1]);
            switch (parts[0])
            {
                case "ox": face.Measurements.Orientation.x = value; break;
                case "oy": face.Measurements.Orientation.y = value; break;
                case "oz": face.Measurements.Orientation.z = value; break;
                // Only point 14's y is set, and its x stays 0.
                case "py": face.FeaturePoints[14].y = value; break;
                // Enum.Parse is case-sensitive, so "smile" fails with its own message.
                default: face.Expressions[Enum.Parse<Expressions>(parts[0])] = value; break;
            }
        }
        Host.Frame(() =>
        {
            foreach (var listener in Host.FindAll<ImageResultsListener>())
            {
                // Found comes before the results, and only on the first face frame after none.
                if (!faceInView) listener.onFaceFound(0, 0);
                listener.onImageResults(new Dictionary<int, Face> { { 0, face } });
            }
            faceInView = true;
        });
    }

    static void NoFace()
    {
        Host.Frame(() =>
        {
            foreach (var listener in Host.FindAll<ImageResultsListener>())
            {
                // This is the reverse of Face's order: the empty results come first, then lost,
                // and lost is sent only once per disappearance.
                listener.onImageResults(new Dictionary<int, Face>());
                if (faceInView) listener.onFaceLost(0, 0);
            }
            faceInView = false;
        });
    }

    /// <summary>A contact between two objects, named by name or tag, during the next frame.</summary>
    static void Contact(string[] words, Action<GameObject, GameObject> contact)
    {
        // Both objects are found now, so a missing name fails before any frame is queued.
        GameObject a = Find(words[1]), b = Find(words[2]);
        Host.Frame(() => contact(a, b));
    }

    static GameObject Find(string nameOrTag)
    {
        // A name is tried before a tag, so an object named like a tag wins.
        return GameObject.Find(nameOrTag) ?? GameObject.FindGameObjectWithTag(nameOrTag) ?? throw new ArgumentException("no object " + nameOrTag);
    }

    /// <summary>
    /// InvariantCulture makes "0.5" parse with a dot, whatever the machine's locale.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", timeScale " + Time.timeScale);
        // Unity's bool conversion of an Object, false when it is null or destroyed.
        if (GameManager._instance)
            Console.WriteLine("GameManager: " + string.Join(", ", typeof(GameManager).GetFields()
                .Where(f => f.DeclaringType == typeof(GameManager) && !f.IsStatic).Select(f => f.Name + "=" + f.GetValue(GameManager._instance))));
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", Host.Prefs.Select(p => p.Key + "=" + p.Value)));
        foreach (var go in Host.ActiveObjects)
            Console.WriteLine("  " + go.name + " [" + go.tag + "] position " + go.transform.position
                + " rotation " + go.transform.eulerAngles + " scale " + go.transform.localScale);
    }
}
