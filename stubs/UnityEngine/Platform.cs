// Stand-in for Unity's services: settings, sound, animation, drawing, the screen, the application
// and the device. Where Unity would play, draw or load, this remembers it for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void Save() { }
        public static void DeleteAll() { ints.Clear(); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum PlayMode { StopSameLayer, StopAll }

    public class Animation : Component
    {
        string playing;

        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) { return playing == name; }
    }

    public class Texture : Object { }

    public static class GUI
    {
        // What was drawn this frame.
        public static readonly List<Texture> drawn = new List<Texture>();

        public static void DrawTexture(Rect position, Texture image) { drawn.Add(image); }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }
        public static string openedURL { get; private set; }
        public static bool quitting { get; private set; }

        public static void OpenURL(string url) { openedURL = url; }
        public static void Quit() { quitting = true; }

        // Unloads the scene at the end of the frame; the host then builds the level's scene.
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Engine.objects.ForEach(o => Object.Destroy(o));
        }

        internal static void Reset() { loadedLevel = 0; openedURL = null; quitting = false; }
    }

    public enum AndroidActivityIndicatorStyle { DontShow, Large }

    public static class Handheld
    {
        public static AndroidActivityIndicatorStyle activityIndicatorStyle;
        public static bool activityIndicatorShown;

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { activityIndicatorStyle = style; }
        public static void StartActivityIndicator() { activityIndicatorShown = true; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // There is no keyboard or device here, so no key is ever released.
        public static bool GetKeyUp(KeyCode key) { return false; }
    }
}
