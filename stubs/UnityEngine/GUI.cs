// Stand-in for Unity's engine (UnityEngine), so that the game's scripts run without Unity.
// This file: the immediate-mode GUI. Nothing is painted: each call is recorded with its rectangle
// on screen (Engine.Drawn), and the host's click of the frame goes to the control under it.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        internal static List<DrawnItem> drawn = new List<DrawnItem>();
        static bool clickTaken;
        static int fields, focus = -1;

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static Color color { get; set; } = Color.white;

        internal static void BeginFrame()
        {
            drawn = new List<DrawnItem>();
            clickTaken = false;
            fields = 0;
        }

        internal static void Reset()
        {
            BeginFrame();
            focus = -1;
            matrix = Matrix4x4.identity;
            color = Color.white;
        }

        public static bool Button(Rect position, string text) => Button(position, text, null);

        /// <summary>True in the frame of a click on it (the first control under the click takes it).</summary>
        public static bool Button(Rect position, string text, GUIStyle style) => Take(Add("Button", position, text).Rect);

        /// <summary>Returns the value, flipped in the frame of a click on it.</summary>
        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            DrawnItem item = Add("Toggle", position, text);
            item.State = Take(item.Rect) ? !value : value;
            return item.State;
        }

        public static void Label(Rect position, string text) => Add("Label", position, text);
        public static void Label(Rect position, string text, GUIStyle style) => Add("Label", position, text);
        public static void Box(Rect position, string text) => Add("Box", position, text);
        public static void Box(Rect position, string text, GUIStyle style) => Add("Box", position, text);
        public static void DrawTexture(Rect position, Texture image) => DrawTexture(position, image, ScaleMode.StretchToFill);

        /// <summary>A null texture draws nothing.</summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            if (image != null)
            {
                Add("Texture", position, null).Texture = image.name;
            }
        }

        public static string TextField(Rect position, string text) => TextField(position, text, null);

        /// <summary>A click on the field gives it the focus; the focused field returns the text the host typed.</summary>
        public static string TextField(Rect position, string text, GUIStyle style)
        {
            DrawnItem item = Add("TextField", position, text);
            int id = fields++;
            if (Take(item.Rect))
            {
                focus = id;
            }
            if (focus == id && Input.text != null)
            {
                item.Text = text = Input.text;
            }
            return text;
        }

        static DrawnItem Add(string kind, Rect position, string text)
        {
            DrawnItem item = new DrawnItem { Kind = kind, Text = text, Rect = OnScreen(position) };
            drawn.Add(item);
            return item;
        }

        /// <summary>The rect through GUI.matrix: the bounds of its four corners.</summary>
        static Rect OnScreen(Rect r)
        {
            Vector3[] corners =
            {
                matrix.MultiplyPoint(new Vector3(r.xMin, r.yMin, 0)), matrix.MultiplyPoint(new Vector3(r.xMax, r.yMin, 0)),
                matrix.MultiplyPoint(new Vector3(r.xMin, r.yMax, 0)), matrix.MultiplyPoint(new Vector3(r.xMax, r.yMax, 0))
            };
            float x0 = corners[0].x, y0 = corners[0].y, x1 = x0, y1 = y0;
            foreach (Vector3 c in corners)
            {
                x0 = Mathf.Min(x0, c.x);
                y0 = Mathf.Min(y0, c.y);
                x1 = Mathf.Max(x1, c.x);
                y1 = Mathf.Max(y1, c.y);
            }
            return new Rect(x0, y0, x1 - x0, y1 - y0);
        }

        static bool Take(Rect onScreen)
        {
            if (clickTaken || !Input.click.HasValue || !onScreen.Contains(Input.click.Value))
            {
                return false;
            }
            clickTaken = true;
            return true;
        }
    }

    public static class GUIUtility
    {
        /// <summary>Turns what is drawn next by angle degrees around the pivot (taken in screen space, as Unity does).</summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            Matrix4x4 turn = Matrix4x4.TRS(pivotPoint, Quaternion.Euler(0, 0, angle), Vector3.one)
                * Matrix4x4.TRS(-(Vector3)pivotPoint, Quaternion.identity, Vector3.one);
            GUI.matrix = turn * GUI.matrix;
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public GUIStyleState onNormal = new GUIStyleState();
        public TextAnchor alignment;
        public Vector2 contentOffset;
        public int fontSize;
        public Font font;
    }

    public class Font : Object
    {
    }

    public class Texture : Object
    {
    }

    /// <summary>A texture is only its name here: nothing is painted.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public enum ScaleMode
    {
        StretchToFill,
        ScaleAndCrop,
        ScaleToFit
    }
}
