// Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI, GUIStyle, GUISkin). Written here from the
// scripts' calls; it is not Unity's code. Nothing is rendered: each call records what it would draw,
// in screen pixels, so the player program can show the screen as text.
using System.Collections.Generic;

namespace UnityEngine
{
	public class RectOffset
	{
		public int left;
		public int right;
		public int top;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public TextAnchor alignment;
		public RectOffset padding = new RectOffset();
		public Vector2 contentOffset;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public float fixedWidth;

		public GUIStyle(string name) { this.name = name; }
	}

	public class GUISkin
	{
		public GUIStyle window;
		public GUIStyle label;
		public GUIStyle button;
		public GUIStyle verticalScrollbar;

		public GUISkin(string name)
		{
			window = new GUIStyle(name + ".window");
			label = new GUIStyle(name + ".label");
			button = new GUIStyle(name + ".button");
			verticalScrollbar = new GUIStyle(name + ".verticalScrollbar");
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		// One drawn control: its kind, its rect on screen, its text in quotes or its texture's name, its style.
		public class Item
		{
			public string kind;
			public Rect rect;
			public string content;
			public string style;
		}

		public static int depth;
		public static Color contentColor = Color.white;
		public static List<Item> drawn = new List<Item>();

		static List<KeyValuePair<int, Rect>> windows = new List<KeyValuePair<int, Rect>>();
		static readonly Stack<Vector2> origins = new Stack<Vector2>();
		static int? window;
		static int? clickedWindow;
		static bool clickUsed;

		// Starts a frame's GUI pass. A click that falls in a window drawn by the last pass belongs to
		// that window alone, as windows sit on top.
		public static void BeginFrame()
		{
			clickedWindow = null;
			foreach (KeyValuePair<int, Rect> w in windows)
				if (Input.click != null && w.Value.Contains(Input.click.Value)) clickedWindow = w.Key;
			windows = new List<KeyValuePair<int, Rect>>();
			drawn = new List<Item>();
			origins.Clear();
			origins.Push(Vector2.zero);
			window = null;
			clickUsed = false;
		}

		static Rect Record(string kind, Rect position, string content, GUIStyle style)
		{
			Vector2 origin = origins.Peek();
			Rect onScreen = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height);
			drawn.Add(new Item { kind = kind, rect = onScreen, content = content, style = style != null ? style.name : "" });
			return onScreen;
		}

		static string Quote(string text) { return "\"" + text.Replace("\n", "\\n") + "\""; }

		static string NameOf(Texture image) { return image != null ? image.name : ""; }

		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, Quote(text), style); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Record("DrawTexture", position, NameOf(image), null);
		}

		public static void Box(Rect position, Texture image) { Record("Box", position, NameOf(image), null); }

		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(Record("Button", position, Quote(text), style)); }

		public static bool Button(Rect position, Texture image, GUIStyle style) { return Clicked(Record("Button", position, NameOf(image), style)); }

		// The first control under this frame's click takes it.
		static bool Clicked(Rect onScreen)
		{
			if (clickUsed || Input.click == null || window != clickedWindow || !onScreen.Contains(Input.click.Value)) return false;
			clickUsed = true;
			return true;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Rect onScreen = Record("Window", clientRect, Quote(text), style);
			windows.Add(new KeyValuePair<int, Rect>(id, onScreen));
			origins.Push(new Vector2(onScreen.x, onScreen.y));
			window = id;
			func(id);
			window = null;
			origins.Pop();
			return clientRect;
		}

		// The scroll position is kept between 0 and the content's size less the view's; the content is
		// placed at the view's position less the scroll.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = System.Math.Max(0f, System.Math.Min(scrollPosition.x, viewRect.width - position.width));
			scrollPosition.y = System.Math.Max(0f, System.Math.Min(scrollPosition.y, viewRect.height - position.height));
			Rect onScreen = Record("ScrollView", position, "scroll " + scrollPosition.x.ToString("F2") + "," + scrollPosition.y.ToString("F2"), null);
			origins.Push(new Vector2(onScreen.x - scrollPosition.x, onScreen.y - scrollPosition.y));
			return scrollPosition;
		}

		public static void EndScrollView() { origins.Pop(); }
	}
}
