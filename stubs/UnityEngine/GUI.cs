// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout, GUIStyle): each frame's draws
// are kept as text lines for the screen, and a button takes the mouse release inside its rect.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
	}

	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		public static Color color = Color.white;

		// What OnGUI drew in the last frame, in order.
		public static List<string> drawn = new List<string>();
		static bool s_used;

		internal static void BeginFrame()
		{
			drawn = new List<string>();
			s_used = false;
		}

		static string Name(Object o)
		{
			return o == null ? "none" : o.name;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add("texture " + Name(image) + " " + position);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(position, image);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add("label \"" + text + "\" " + position);
		}

		// True in the frame the mouse is released inside the rect (GUI y counts from the top); the
		// first button to take a release uses it up.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add("button " + style.name + (style.normal.background == null ? "" : "[" + style.normal.background.name + "]") + (text.Trim() == "" ? "" : " \"" + text + "\"") + " " + position);
			Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (s_used || !Input.GetMouseButtonUp(0) || !position.Contains(mouse))
				return false;
			s_used = true;
			return true;
		}
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options)
		{
			GUI.drawn.Add("label \"" + text + "\"");
		}
	}
}
