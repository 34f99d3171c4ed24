// Stand-in for the Unity engine's time, input, screen, camera, GUI, sound, sprites and saved settings, as the
// game's scripts call them; the host sets the touches and the screen, and reads what was drawn, played or opened.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class GUI
    {
        public static Color color { get; set; }

        public static string lastLabel { get; private set; }

        /// <summary>
        /// Nothing is drawn; only the text is kept.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            GUI.lastLabel = text;
        }
    }

    public class GUIStyle
    {
        public int fontSize;

        public FontStyle fontStyle;

        public GUIStyleState normal = new GUIStyleState();

        public TextAnchor alignment;
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public enum FontStyle
    {
        Normal,
        Bold
    }

    public enum TextAnchor
    {
        UpperLeft,
        MiddleCenter
    }

    public static class Screen
    {
        /// <summary>
        /// Settable for the host, unlike Unity's read-only device size.
        /// </summary>
        public static int width { get; set; } = 1080;

        public static int height { get; set; } = 1920;
    }

    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount => Input.touches.Length;

        public static Touch GetTouch(int index) => Input.touches[index];
    }

    public struct Touch
    {
        public TouchPhase phase;

        public Vector2 position;
    }

    public enum TouchPhase
    {
        Began,
        Moved
    }

    // An orthographic camera: orthographicSize 5, aspect Screen.width / Screen.height.
    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = 5f;
            float halfWidth = halfHeight * Screen.width / Screen.height;
            Vector3 origin = base.transform.position;
            return new Vector3(origin.x + (position.x / Screen.width * 2f - 1f) * halfWidth, origin.y + (position.y / Screen.height * 2f - 1f) * halfHeight, origin.z + position.z);
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>
        /// Only ints, kept in memory for this process, unlike Unity, which stores them on the
        /// device.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => PlayerPrefs.ints.GetValueOrDefault(key, defaultValue);

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.ints[key] = value;
        }

        public static bool HasKey(string key) => PlayerPrefs.ints.ContainsKey(key);

        public static void DeleteAll()
        {
            PlayerPrefs.ints.Clear();
        }
    }

    public static class Application
    {
        public static string openedURL { get; private set; }

        public static void OpenURL(string url)
        {
            Application.openedURL = url;
            Console.WriteLine("open " + url);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// No sound plays, and isPlaying never turns back to false.
        /// </summary>
        public void Play()
        {
            this.isPlaying = true;
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    public class WaitForEndOfFrame
    {
    }
}
