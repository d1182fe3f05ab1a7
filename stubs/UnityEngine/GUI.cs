// Plain stand-in of the Unity engine for this project: immediate-mode GUI. Nothing is drawn; what is drawn is
// recorded for the host to print, and a button answers the host's click.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static int depth;
        public static GUISkin skin = new GUISkin();

        /// <summary>
        /// The host's click for this frame, in GUI pixels (origin top left); the first button under it takes it.
        /// </summary>
        public static Vector2? click;

        /// <summary>
        /// The labels and textures drawn in the last frame, with where.
        /// </summary>
        public static List<(string what, Rect where)> drawn = new List<(string, Rect)>();

        public static void DrawTexture(Rect position, Texture2D image)
        {
            drawn.Add(("image " + image.name, position));
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            drawn.Add(("text " + text, position));
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (click == null || !position.Contains(click.Value)) return false;
            click = null;
            return true;
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public Font font;
        public bool wordWrap;
        public TextAnchor alignment;
        public int fontSize;

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            normal.background = other.normal.background;
            hover.background = other.hover.background;
            active.background = other.active.background;
            font = other.font;
            wordWrap = other.wordWrap;
            alignment = other.alignment;
            fontSize = other.fontSize;
        }
    }

    public class GUISkin
    {
        public GUIStyle button = new GUIStyle(), label = new GUIStyle();
    }

    public static class GUIUtility
    {
        /// <summary>
        /// The control that holds the pointer; 0 for none.
        /// </summary>
        public static int hotControl;
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter
    }
}
