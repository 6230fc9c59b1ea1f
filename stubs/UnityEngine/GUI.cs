// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. Nothing is rendered; each
// pass records what it drew, for the host to print.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString() {
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public enum EventType { Repaint, MouseDown, MouseUp, KeyDown, Used }

	// The host sets the current event for each frame: a press, a release, a key or none.
	public class Event {
		public static Event current = new Event();
		public EventType type;
		public KeyCode keyCode;
		public Vector2 mousePosition;
	}

	public enum ScaleMode { ScaleToFit }

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public string name;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();

		// A style given by its name is the current skin's.
		public static implicit operator GUIStyle(string str) {
			return GUI.skin.GetStyle(str);
		}
	}

	// Its styles are made on first use; names are looked up case-insensitively.
	public class GUISkin : Object {
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);

		public GUIStyle GetStyle(string styleName) {
			if (!styles.ContainsKey(styleName))
				styles[styleName] = new GUIStyle { name = styleName };
			return styles[styleName];
		}
	}

	// What a GUI pass drew: a texture by its name, a button or a label by its style, with its text.
	public class Drawn {
		public string kind, name, text;
		public Rect rect;

		public override string ToString() {
			return kind + " " + name + (text == "" ? "" : " \"" + text + "\"") + " " + rect;
		}
	}

	public static class GUI {
		public static int depth;
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static Color color = new Color(1, 1, 1, 1);
		// The host clears it before each pass.
		public static List<Drawn> drawn = new List<Drawn>();

		public static void DrawTexture(Rect position, Texture image) {
			if (image == null)
				Console.WriteLine("null texture passed to GUI.DrawTexture");
			else
				drawn.Add(new Drawn { kind = "texture", name = image.name, text = "", rect = position });
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) {
			DrawTexture(position, image);
		}

		// True in the frame of the mouse's release inside it; the release is then used, so that no
		// button drawn later in the pass takes it too.
		public static bool Button(Rect position, string text, GUIStyle style) {
			drawn.Add(new Drawn { kind = "button", name = style.name, text = text, rect = position });
			if (Event.current.type != EventType.MouseUp || !position.Contains(Event.current.mousePosition))
				return false;
			Event.current.type = EventType.Used;
			return true;
		}

		public static void Label(Rect position, string text) {
			Label(position, text, "label");
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			drawn.Add(new Drawn { kind = "label", name = style.name, text = text, rect = position });
		}
	}
}
