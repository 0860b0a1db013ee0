// Stand-in for Unity's Input (with Touch, TouchPhase, DeviceOrientation): input state the player sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	// The player sets the state before a frame; EndFrame (called by the frame loop) ends the
	// per-frame parts: button down/up edges, axes (the game reads only the mouse's per-frame
	// deltas), and touch phases (Ended/Canceled touches go, Began/Moved become Stationary).
	public static class Input
	{
		const int Buttons = 3;
		static readonly bool[] held = new bool[Buttons], down = new bool[Buttons], up = new bool[Buttons];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> keys = new HashSet<string>();
		static Touch[] mTouches = new Touch[0];

		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		public static DeviceOrientation deviceOrientation { get; set; }

		public static bool GetMouseButton(int button) { return Valid(button) && held[button]; }
		public static bool GetMouseButtonDown(int button) { return Valid(button) && down[button]; }
		public static bool GetMouseButtonUp(int button) { return Valid(button) && up[button]; }

		// Presses or releases a button; a change raises the down or up edge for this frame.
		public static void SetMouseButton(int button, bool pressed)
		{
			if (!Valid(button) || held[button] == pressed) return;
			held[button] = pressed;
			if (pressed) down[button] = true; else up[button] = true;
		}

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		// Key names as the game spells them, e.g. "left ctrl".
		public static bool GetKey(string name) { return keys.Contains(name); }

		public static void SetKey(string name, bool pressed)
		{
			if (pressed) keys.Add(name); else keys.Remove(name);
		}

		public static Touch[] touches { get { return (Touch[])mTouches.Clone(); } }
		public static int touchCount { get { return mTouches.Length; } }
		public static Touch GetTouch(int index) { return mTouches[index]; }

		public static void SetTouches(Touch[] value)
		{
			mTouches = value == null ? new Touch[0] : (Touch[])value.Clone();
		}

		public static void EndFrame()
		{
			for (int i = 0; i < Buttons; i++) down[i] = up[i] = false;
			axes.Clear();
			List<Touch> left = new List<Touch>();
			foreach (Touch t in mTouches)
			{
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) continue;
				Touch n = t;
				n.phase = TouchPhase.Stationary;
				n.deltaPosition = Vector2.zero;
				n.deltaTime = 0f;
				left.Add(n);
			}
			mTouches = left.ToArray();
		}

		static bool Valid(int button) { return button >= 0 && button < Buttons; }
	}
}
