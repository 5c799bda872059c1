// Stand-in for the Unity engine: input whose state the host sets, the screen, immediate-mode GUI, saved settings and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static List<Touch> _Touches = new List<Touch>();
		static bool[] _Down = new bool[3], _Up = new bool[3];
		static Dictionary<string, float> _Axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static Touch[] touches { get { return _Touches.ToArray(); } }
		public static int touchCount { get { return _Touches.Count; } }
		public static bool GetMouseButtonDown(int button) { return _Down[button]; }
		public static bool GetMouseButtonUp(int button) { return _Up[button]; }
		/// <summary>
		/// Returns the set value at once and keeps it until it is changed, unlike Unity, which
		/// eases keyboard axes toward the pressed value over several frames.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float v;
			return _Axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		// The host's side: what the player does before the next frame.
		public static void SetAxis(string axisName, float value) { _Axes[axisName] = value; }
		public static void SetMouseButton(int button, bool down, Vector3 position)
		{
			mousePosition = position;
			if (down) _Down[button] = true;
			else _Up[button] = true;
		}
		public static void SetTouch(int fingerId, TouchPhase phase, Vector2 position)
		{
			_Touches.RemoveAll(t => t.fingerId == fingerId);
			_Touches.Add(new Touch { fingerId = fingerId, phase = phase, position = position });
		}
		public static void ResetInputAxes()
		{
			_Axes.Clear();
			_Touches.Clear();
			EndFrame();
		}

		// After a frame the button edges are gone, ended touches leave and the others stand still.
		internal static void EndFrame()
		{
			Array.Clear(_Down);
			Array.Clear(_Up);
			_Touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < _Touches.Count; i++)
			{
				Touch t = _Touches[i];
				t.phase = TouchPhase.Stationary;
				_Touches[i] = t;
			}
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		static Vector2 _Offset;
		public static GUISkin skin;
		// What OnGUI drew in the last frame: where (from the top left) and which texture.
		public static List<KeyValuePair<Rect, Texture>> Drawn = new List<KeyValuePair<Rect, Texture>>();

		/// <summary>
		/// True in the frame the mouse goes down inside the rectangle, while Unity's button fires
		/// on release; nothing is drawn or recorded in Drawn.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			Vector2 p = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) - _Offset;
			return Input.GetMouseButtonDown(0) && position.Contains(p);
		}
		public static void DrawTexture(Rect position, Texture image)
		{
			position.x += _Offset.x;
			position.y += _Offset.y;
			Drawn.Add(new KeyValuePair<Rect, Texture>(position, image));
		}
		public delegate void WindowFunction(int id);
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			_Offset = new Vector2(clientRect.x, clientRect.y);
			try { func(id); }
			finally { _Offset = Vector2.zero; }
			return clientRect;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> _Ints = new Dictionary<string, int>();
		/// <summary>
		/// Values live in memory only, unlike Unity, which saves them.
		/// </summary>
		public static int GetInt(string key)
		{
			int v;
			return _Ints.TryGetValue(key, out v) ? v : 0;
		}
		public static void SetInt(string key, int value) { _Ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
