// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): time, input, saved
// preferences, the application and scene loading, answered by the host (Host.cs).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>A fixed frame of 0.02 s, times timeScale.</summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
    }

    /// <summary>Saved preferences, kept in memory.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key) { return values.TryGetValue(key, out object value) && value is string text ? text : ""; }

        public static void SetString(string key, string value) { values[key] = value; }

        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue; }

        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, LinuxPlayer, IPhonePlayer }

    public enum UserAuthorization { WebCam }

    public class AsyncOperation
    {
        readonly Func<bool> done;

        internal AsyncOperation(Func<bool> done) { this.done = done; }

        public bool isDone { get { return done(); } }
    }

    public static class Application
    {
        /// <summary>
        /// This stub always reports LinuxPlayer, whatever machine actually runs it.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static string persistentDataPath
        {
            // This stub gives one folder under the system temp directory, shared by every run and
            // created on each read, where Unity gives a per-application data folder.
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistentDataPath")).FullName; }
        }

        /// <summary>Done once the host has answered the permission dialog.</summary>
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            return new AsyncOperation(() => Host.cameraAnswer != null);
        }

        public static bool HasUserAuthorization(UserAuthorization mode) { return Host.cameraAnswer == true; }

        /// <summary>
        /// This stub only logs the link, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Handheld
    {
        /// <summary>
        /// This stub only logs the path and returns at once, where Unity plays the movie.
        /// </summary>
        public static void PlayFullScreenMovie(string path) { Debug.Log("PlayFullScreenMovie " + path); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Host.nextScene = sceneName; }

        public static Scene GetActiveScene() { return new Scene { name = Host.sceneName }; }
    }
}
