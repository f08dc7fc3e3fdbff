// Stand-ins for Time, Input (with KeyCode), Debug, Application, Screen, AudioSource and Handheld.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            realtimeSinceStartup += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void Reset() { timeScale = 1f; time = 0; deltaTime = 0; realtimeSinceStartup = 0; }
    }

    public enum KeyCode { None = 0, Escape = 27, LeftControl = 306 }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        /// <summary>A key is down for the next frame: the player's back key (Escape), or a test's Left Ctrl.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return down.Contains(key); }
        /// <summary>The player's touch: where it is, and whether it began, lasts or ended this frame.</summary>
        public static Vector3 mousePosition;
        static bool mouseHeld, mouseDown, mouseUp;
        public static void Touch(Vector3 position) { mousePosition = position; mouseHeld = mouseDown = true; }
        public static void Release() { mouseHeld = false; mouseUp = true; }
        public static bool GetMouseButtonDown(int button) { return mouseDown; }
        public static bool GetMouseButton(int button) { return mouseHeld; }
        public static bool GetMouseButtonUp(int button) { return mouseUp; }
        internal static void EndFrame() { down.Clear(); mouseDown = mouseUp = false; }
        internal static void Reset() { EndFrame(); mouseHeld = false; }
    }

    public static class Debug
    {
        public static bool enabled = Environment.GetEnvironmentVariable("GAME_LOG") != null;
        public static void Log(object message) { if (enabled) Console.Error.WriteLine(message); }
        public static void LogError(object message) { Log(message); }
        public static void DrawLine(Vector3 a, Vector3 b) { }
    }

    public static class Application
    {
        internal static bool quitRequested;
        public static bool isQuitting { get { return quitRequested; } }
        public static string loadedLevelName { get; internal set; }
        public static string persistentDataPath { get { return PlayerPrefs.Folder; } }
        public static void Quit() { quitRequested = true; }
        /// <summary>Writes a blank image under the given name in the save folder.</summary>
        public static void CaptureScreenshot(string filename)
        {
            System.IO.Directory.CreateDirectory(PlayerPrefs.Folder);
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(PlayerPrefs.Folder, filename), new byte[0]);
        }
        public static void LoadLevel(string name) { Engine.RequestScene(name, false); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestScene(name, true); }
        internal static void Reset() { quitRequested = false; loadedLevelName = null; }
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }

    /// <summary>Plays no sound: it keeps the clip asked for and whether it plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    /// <summary>Plays no movie: it keeps the name of each one asked for.</summary>
    public static class Handheld
    {
        public static readonly List<string> Movies = new List<string>();
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode mode)
        {
            Movies.Add(path);
            return true;
        }
    }
}
