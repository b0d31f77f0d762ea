// Stand-in for Unity's GUI and GUILayout, with no window: each control of a pass gets the next
// number and one line of text; the lines of the last drawing pass are the screen the host shows.
// A click or a typed value for a control number is the input of the frame's input pass.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name;
    }

    public class GUILayoutOption
    {
    }

    public static class GUI
    {
        public static Color color = new Color(1, 1, 1, 1);
        public static int depth;

        /// <summary>
        /// The control clicked in this frame, -1 for none.
        /// </summary>
        public static int clicked = -1;

        /// <summary>
        /// Text typed into a text field, or a slider's new value, by control number.
        /// </summary>
        public static readonly Dictionary<int, string> values = new Dictionary<int, string>();

        public static List<string> screen = new List<string>();
        internal static List<string> lines = new List<string>();

        internal static int Control(string kind, string text)
        {
            lines.Add((lines.Count + " " + kind + " " + text?.Replace('\n', ' ').Trim()).TrimEnd());
            return lines.Count - 1;
        }

        internal static bool Button(string text, GUIStyle style)
        {
            // A button with empty text is listed by its style's name, unlike Unity, which draws
            // the style with no text; it reports a click when its number equals clicked.
            return Control("Button", text == string.Empty ? style.name : text) == clicked;
        }

        internal static string TextField(string text)
        {
            return values.TryGetValue(Control("TextField", text), out var typed) ? typed : text;
        }

        internal static float HorizontalSlider(float value, float leftValue, float rightValue)
        {
            return values.TryGetValue(Control("HorizontalSlider", value.ToString(CultureInfo.InvariantCulture)),
                out var typed)
                ? Math.Clamp(float.Parse(typed, CultureInfo.InvariantCulture), leftValue, rightValue)
                : value;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Control("DrawTexture", image.name);
        }

        public static void Label(Rect position, string text)
        {
            Control("Label", text);
        }

        public static void Box(Rect position, string text, GUIStyle style)
        {
            Control("Box", text);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Button(text, style);
        }
    }

    public static class GUILayout
    {
        public static void Label(string text)
        {
            GUI.Control("Label", text);
        }

        public static void Box(string text, GUIStyle style)
        {
            GUI.Control("Box", text);
        }

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUI.Button(text, style);
        }

        public static string TextField(string text, GUIStyle style)
        {
            return GUI.TextField(text);
        }

        public static float HorizontalSlider(float value, float leftValue, float rightValue)
        {
            return GUI.HorizontalSlider(value, leftValue, rightValue);
        }

        /// <summary>
        /// Returns the position it is given, unlike Unity, which returns it as the user scrolled;
        /// the options are ignored.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal,
            bool alwaysShowVertical, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical(params GUILayoutOption[] options)
        {
        }

        public static void EndVertical()
        {
        }

        public static void Space(float pixels)
        {
        }

        /// <summary>
        /// The width is ignored, unlike Unity, where it fixes the control's width.
        /// </summary>
        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption();
        }
    }
}
