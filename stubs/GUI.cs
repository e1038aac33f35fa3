// A stand-in for Unity's immediate-mode GUI: each control drawn is recorded with its shown text for the player to print,
// and a button returns true, once, when the player's pending press equals that text.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public class GUIStyle
	{
	}

	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		public static string pendingPress;
		public static readonly List<string> drawn = new List<string>();

		/// <summary>
		/// The position is ignored here, unlike Unity, which draws and hit-tests the button there.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			return Draw(text, true);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw(text, false);
		}

		public static void Box(Rect position, string text)
		{
			Draw(text, false);
		}

		internal static bool Draw(string text, bool button)
		{
			string shown = Regex.Replace(text, "<[^>]*>", string.Empty).Replace('\n', ' ').Trim();
			drawn.Add(button ? "[" + shown + "]" : shown);
			if (!button || shown != pendingPress)
				return false;
			pendingPress = null;
			return true;
		}
	}

	public static class GUILayout
	{
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return GUI.Draw(text, true);
		}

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
