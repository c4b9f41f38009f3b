// Stand-in for the Unity engine (not rebuilt): immediate-mode GUI. Each control drawn adds one trace
// line (kind, rect in GUI coordinates with groups and scroll views applied, text); a button is pressed
// when this frame's mouse-down point, mapped back through GUI.matrix, lies in its visible rect.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIContent
	{
		public string text;
		public Texture image;

		public GUIContent() { text = string.Empty; }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }

		public static GUIContent none { get { return new GUIContent(); } }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
		public Texture2D background;
	}

	// Blank placeholder style; sizes are estimated from the text length and the font size.
	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();

		public static GUIStyle none { get { return new GUIStyle(); } }

		float LineHeight { get { return (fontSize > 0 ? fontSize : 16) * 1.25f; } }

		float TextWidth(string text) { return (text == null ? 0 : text.Length) * (fontSize > 0 ? fontSize : 16) * 0.6f; }

		public Vector2 CalcSize(GUIContent content) { return new Vector2(TextWidth(content.text), LineHeight); }

		public float CalcHeight(GUIContent content, float width)
		{
			float lines = 0;
			foreach (string line in (content.text ?? string.Empty).Split('\n'))
				lines += Math.Max(1, (float)Math.Ceiling(TextWidth(line) / Math.Max(1, width)));
			return lines * LineHeight;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
		public GUIStyle box = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUISkin() { }

		public GUISkin(int customCount)
		{
			customStyles = new GUIStyle[customCount];
			for (int i = 0; i < customCount; i++)
				customStyles[i] = new GUIStyle();
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		public static Color color = Color.white;
		/// <summary>
		/// depth is only stored. Unity uses it to order the OnGUI drawing of different behaviours.
		/// </summary>
		public static int depth;

		// The controls drawn in the last finished frame, and those of the frame being drawn.
		public static List<string> trace = new List<string>();
		static List<string> drawing = new List<string>();

		static GUISkin defaultSkin = new GUISkin(0);
		static List<Rect> frames = new List<Rect>();	// x,y = origin of the area; clip kept beside it
		static List<Rect> clips = new List<Rect>();
		static string nextName;
		static string focused;
		static int fieldCount;
		static Rect windowRect;
		static bool dragging;
		static Vector2 dragFrom;

		internal static void BeginFrame()
		{
			drawing = new List<string>();
			fieldCount = 0;
		}

		internal static void BeginBehaviour()
		{
			matrix = Matrix4x4.identity;
			skin = defaultSkin;
			color = Color.white;
			depth = 0;
			frames.Clear();
			clips.Clear();
		}

		internal static void EndFrame() { trace = drawing; }

		static Vector2 Origin { get { return frames.Count == 0 ? new Vector2(0, 0) : new Vector2(frames[frames.Count - 1].x, frames[frames.Count - 1].y); } }

		static Rect Clip { get { return clips.Count == 0 ? new Rect(-100000, -100000, 200000, 200000) : clips[clips.Count - 1]; } }

		static Rect Absolute(Rect r) { Vector2 o = Origin; return new Rect(r.x + o.x, r.y + o.y, r.width, r.height); }

		// The mouse in GUI coordinates, through the inverse of the current matrix.
		static Vector2 Mouse
		{
			get
			{
				float sx = matrix.scale.x == 0 ? 1 : matrix.scale.x;
				float sy = matrix.scale.y == 0 ? 1 : matrix.scale.y;
				return new Vector2(Input.mousePosition.x / sx, (Screen.height - Input.mousePosition.y) / sy);
			}
		}

		static string Describe(Rect abs) { return abs.ToString() + (color.r == 1 && color.g == 1 && color.b == 1 && color.a == 1 ? "" : " color=" + color); }

		// Draws one control; returns true when it lies under this frame's press.
		static bool Control(string kind, Rect r, string text, bool clickable)
		{
			Rect abs = Absolute(r);
			if (!abs.Overlaps(Clip))
				return false;
			drawing.Add(kind + " " + Describe(abs) + (string.IsNullOrEmpty(text) ? "" : " " + text.Replace("\n", "\\n")));
			// A button counts as pressed on the same frame as the mouse-down and needs no release.
			// In Unity, GUI.Button returns true only when the mouse is released over the button it
			// was pressed on.
			return clickable && Input.down && abs.Contains(Mouse) && Clip.Contains(Mouse);
		}

		static string Name(Texture t) { return t == null ? "(none)" : "<" + t.name + ">"; }

		public static void Label(Rect r, string text) { Control("Label", r, text, false); }
		public static void Label(Rect r, GUIContent c) { Control("Label", r, c.text + (c.image != null ? " " + Name(c.image) : ""), false); }
		public static void Label(Rect r, Texture t) { Control("Label", r, Name(t), false); }
		public static void Label(Rect r, string text, GUIStyle style) { Control("Label", r, text + (style.normal.background != null ? " " + Name(style.normal.background) : ""), false); }

		public static bool Button(Rect r, string text) { return Control("Button", r, text, true); }
		/// <summary>
		/// The style argument is ignored here, and the same holds for the other style overloads.
		/// Unity draws and sizes the control with the style.
		/// </summary>
		public static bool Button(Rect r, string text, GUIStyle style) { return Control("Button", r, text, true); }
		public static bool Button(Rect r, GUIContent c) { return Control("Button", r, c.text + (c.image != null ? " " + Name(c.image) : ""), true); }
		public static bool Button(Rect r, GUIContent c, GUIStyle style) { return Control("Button", r, c.text, true); }

		public static void Box(Rect r, string text) { Control("Box", r, text, false); }
		public static void Box(Rect r, string text, GUIStyle style) { Control("Box", r, text, false); }
		public static void Box(Rect r, GUIContent c, GUIStyle style) { Control("Box", r, c.text, false); }

		public static void DrawTexture(Rect r, Texture t) { Control("Texture", r, Name(t), false); }
		public static void DrawTextureWithTexCoords(Rect r, Texture t, Rect uv) { Control("Texture", r, Name(t) + " uv" + uv, false); }

		public static string TextField(Rect r, string text) { return Field("TextField", r, text); }
		public static string TextArea(Rect r, string text) { return Field("TextArea", r, text); }

		static string Field(string kind, Rect r, string text)
		{
			string key = nextName ?? kind + "#" + fieldCount++;
			nextName = null;
			Rect abs = Absolute(r);
			if (Input.down && abs.Overlaps(Clip) && abs.Contains(Mouse))
				focused = key;
			// Typed text replaces the field's content, as if the player selected it and typed.
			if (focused == key && Input.typed != null)
			{
				text = Input.typed;
				Input.typed = null;
			}
			Control(kind, r, text, false);
			return text;
		}

		public static void SetNextControlName(string name) { nextName = name; }
		public static void FocusControl(string name) { focused = name; }

		public static void BeginGroup(Rect r)
		{
			Rect abs = Absolute(r);
			Push(new Vector2(abs.x, abs.y), abs);
		}

		public static void EndGroup() { Pop(); }

		public static Vector2 BeginScrollView(Rect r, Vector2 pos, Rect view, bool alwaysHorizontal, bool alwaysVertical)
		{
			Rect abs = Absolute(r);
			pos.x = Math.Max(0, Math.Min(pos.x, view.width - r.width));
			pos.y = Math.Max(0, Math.Min(pos.y, view.height - r.height));
			drawing.Add("ScrollView " + abs + " at " + pos);
			Push(new Vector2(abs.x - view.x - pos.x, abs.y - view.y - pos.y), abs);
			return pos;
		}

		/// <summary>
		/// handleScrollWheel is ignored. In Unity, passing true lets the mouse wheel scroll the
		/// view.
		/// </summary>
		public static void EndScrollView(bool handleScrollWheel) { Pop(); }

		static void Push(Vector2 origin, Rect clip)
		{
			Rect c = Clip;
			float x0 = Math.Max(c.x, clip.x), y0 = Math.Max(c.y, clip.y);
			float x1 = Math.Min(c.x + c.width, clip.x + clip.width), y1 = Math.Min(c.y + c.height, clip.y + clip.height);
			frames.Add(new Rect(origin.x, origin.y, 0, 0));
			clips.Add(new Rect(x0, y0, Math.Max(0, x1 - x0), Math.Max(0, y1 - y0)));
		}

		static void Pop()
		{
			if (frames.Count == 0)
				return;
			frames.RemoveAt(frames.Count - 1);
			clips.RemoveAt(clips.Count - 1);
		}

		public static Rect Window(int id, Rect r, WindowFunction func, GUIContent content)
		{
			windowRect = r;
			drawing.Add("Window " + Describe(Absolute(r)));
			BeginGroup(r);
			// The window function runs at once, inside this call, and the content's title is never
			// shown. Unity draws windows in a separate pass, above the rest of the GUI.
			func(id);
			EndGroup();
			return windowRect;
		}

		// Drags the window being drawn while the mouse is held after a press inside it.
		public static void DragWindow()
		{
			Vector2 m = Mouse;
			if (Input.down)
				dragging = windowRect.Contains(m);
			else if (dragging && Input.held)
			{
				windowRect.x += m.x - dragFrom.x;
				windowRect.y += m.y - dragFrom.y;
			}
			else
				dragging = false;
			dragFrom = m;
		}
	}
}
