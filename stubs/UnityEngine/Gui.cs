// Stand-in for the Unity engine (not the engine, not a renderer): the immediate-mode GUI. Each pass
// records what it draws for the host; a button reports the host's click on its text.
namespace UnityEngine
{
	public class GUISkin : Object
	{
	}

	public class GUIStyle
	{
		public bool richText;
	}

	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void Box(Rect position, string text) { Host.Draw("Box", text, position); }

		public static void Label(Rect position, string text) { Host.Draw("Label", text, position); }

		public static void Label(Rect position, string text, GUIStyle style) { Host.Draw("Label", text, position); }

		/// <summary>True once, in the pass after the host clicked it.</summary>
		public static bool Button(Rect position, string text)
		{
			Host.Draw("Button", text, position);
			return Host.Clicked(text);
		}
	}

	/// <summary>Controls are recorded without a place; their values come back as they were given,
	/// but a toolbar takes the host's click on one of its texts.</summary>
	public static class GUILayout
	{
		static readonly Rect none = new Rect();

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

		public static GUILayoutOption MaxWidth(float maxWidth) { return new GUILayoutOption(); }

		public static void BeginArea(Rect screenRect) { }

		public static void EndArea() { }

		public static void BeginVertical(string style, params GUILayoutOption[] options) { }

		public static void EndVertical() { }

		public static void BeginHorizontal(params GUILayoutOption[] options) { }

		public static void EndHorizontal() { }

		public static void Space(float pixels) { }

		public static void Label(string text, params GUILayoutOption[] options) { Host.Draw("Label", text, none); }

		public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
		{
			Host.Draw("Toggle", (value ? "[x] " : "[ ] ") + text, none);
			return value;
		}

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			return Mathf.Clamp(value, leftValue, rightValue);
		}

		public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options)
		{
			for (int i = 0; i < texts.Length; i++)
			{
				Host.Draw("Button", texts[i], none);
				if (Host.Clicked(texts[i]))
					selected = i;
			}
			return selected;
		}
	}
}
