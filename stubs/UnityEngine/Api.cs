// Stand-in for the Unity engine's static services and IMGUI (see Engine.cs), for the 800 x 480
// screen; and for uGUI's Text and the ad service, which records the placements asked for, with no network.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static void LoadLevel(int index) => Engine.PendingLevel = index;
		public static void LoadLevel(string name) => Engine.PendingLevel = name;
		public static void Quit() => Engine.QuitRequested = true;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad, timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 x 480 in this stub, where Unity reports the real screen size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static readonly List<string> Lines = new List<string>();
		public static void Log(object message) => Lines.Add(message?.ToString());
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum KeyCode { Escape }

	// The host has no keyboard: no key goes down.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => false;
	}

	// The art of src/Assets/Resources, copied beside the build; null where there is none.
	public static class Resources
	{
		public static Object Load(string path) =>
			File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
	}

	public class Texture2D : Object { }
	public class Font : Object { }
	public class GUISkin : Object { }
	public enum FontStyle { Normal, Bold }

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color yellow = new Color { r = 1, g = 0.92f, b = 0.016f, a = 1 };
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

		public override string ToString() => $"x {x:0} y {y:0}, {width:0} x {height:0}";
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
	}

	// IMGUI: keeps what the last OnGUI pass drew; the frame's tap presses the first button that holds it.
	public static class GUI
	{
		public static GUISkin skin;
		public static readonly List<(string what, string name, Rect rect)> Drawn = new List<(string, string, Rect)>();
		static (float x, float y)? tap;
		static float groupX, groupY;

		internal static void Begin((float x, float y)? frameTap)
		{
			Drawn.Clear();
			tap = frameTap;
			groupX = groupY = 0;
		}

		static Rect Draw(string what, string name, Rect position)
		{
			var rect = new Rect(position.x + groupX, position.y + groupY, position.width, position.height);
			Drawn.Add((what, name, rect));
			return rect;
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			var r = Draw("button", style.name, position);
			if (tap is (float x, float y) && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height)
			{
				tap = null;
				return true;
			}
			return false;
		}

		public static void DrawTexture(Rect position, Texture2D image) => Draw("texture", image?.name, position);
		public static void Box(Rect position, string text, GUIStyle style) => Draw("box", text, position);

		/// <summary>
		/// Returns the value it is given, so nothing ever moves it, unlike Unity, where dragging
		/// the slider returns a new value.
		/// </summary>
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
		{
			Draw("slider", value.ToString(), position);
			return value;
		}

		/// <summary>
		/// Offsets only the draws that follow by this corner, and EndGroup resets to zero, so
		/// groups don't nest or clip here, unlike Unity, which stacks nested groups and clips to
		/// them.
		/// </summary>
		public static void BeginGroup(Rect position)
		{
			groupX = position.x;
			groupY = position.y;
		}

		public static void EndGroup() => groupX = groupY = 0;
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static readonly List<string> Shown = new List<string>();
		public static void Show(string placementId) => Shown.Add(placementId);
	}
}
