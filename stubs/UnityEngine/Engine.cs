// Stand-in for Unity's Time, Input, KeyCode, Screen, QualitySettings, Mathf, Application and the
// plain value and asset types that the menu uses; the host sets what the engine would.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        S,
        LeftShift,
        Space
    }

    public static class Input
    {
        /// <summary>
        /// The keys the host holds for one frame.
        /// </summary>
        public static readonly System.Collections.Generic.HashSet<KeyCode> held =
            new System.Collections.Generic.HashSet<KeyCode>();

        public static bool anyKeyDown => held.Count > 0;

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    /// <summary>
    /// A stand-in display with a short fixed list of resolutions.
    /// </summary>
    public static class Screen
    {
        public static Resolution[] resolutions =
        {
            new Resolution { width = 800, height = 600 },
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1920, height = 1080 }
        };

        public static int width = 1280;
        public static int height = 720;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int level = 5;

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index)
        {
            level = index;
        }
    }

    public static class Mathf
    {
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static float Clamp01(float value)
        {
            return Math.Clamp(value, 0, 1);
        }
    }

    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>
        /// The level that LoadLevel asked for; the game scene itself is not part of this project.
        /// </summary>
        public static string loadedLevelName;

        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Vector2
    {
        public static readonly Vector2 zero = new Vector2(0, 0);
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip : Object
    {
    }

    public class MultilineAttribute : Attribute
    {
    }

    public class Random
    {
    }

    /// <summary>
    /// There is no sound device: it writes a line when it starts a clip and when its volume changes.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        float level = 1;

        public float volume
        {
            get => level;
            set
            {
                level = value;
                Console.WriteLine("AudioSource: volume " + value);
            }
        }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("AudioSource: plays " + clip.name);
        }

        public void PlayDelayed(float delay)
        {
            Play();
        }
    }
}
