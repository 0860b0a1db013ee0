// Stands in for the Unity player: starts the game's scene, runs about 30 frames a second in real time and does the commands read from standard input between frames (wait, click, drag, send, input, mouse, wheel, key, touch, show, quit).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		const double FrameSeconds = 1.0 / 30;
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static double lastFrame;
		static Vector3 mouse;
		static Touch[] lastTouches = new Touch[0];
		// The object that has the focus (NGUI's selected object).
		static GameObject selected;

		public static int Main(string[] args)
		{
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1], true);
				else if (args[i] == "--settings") SeaPublic.Config.load(args[i + 1]);
				else { Console.Error.WriteLine("usage: Player [--platform NAME] [--settings FILE]"); return 2; }
			}
			if (args.Length % 2 == 1) { Console.Error.WriteLine("usage: Player [--platform NAME] [--settings FILE]"); return 2; }

			// Lines of standard input; null marks its end.
			BlockingCollection<string> lines = new BlockingCollection<string>();
			new Thread(() =>
			{
				string line;
				while ((line = Console.In.ReadLine()) != null) lines.Add(line);
				lines.Add(null);
			}) { IsBackground = true }.Start();

			Scene.Build();
			Frame();
			while (!Application.quitRequested)
			{
				string line;
				if (lines.TryTake(out line, 0))
				{
					if (line == null || !Do(line.Trim())) break;
				}
				Frame();
			}
			if (Application.quitRequested) Console.Error.WriteLine("the game quit");
			return 0;
		}

		// Waits for the next frame's time, then runs the frame with the real time elapsed.
		static void Frame()
		{
			double wait = lastFrame + FrameSeconds - clock.Elapsed.TotalSeconds;
			if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
			double now = clock.Elapsed.TotalSeconds;
			FrameLoop.Step((float)(now - lastFrame));
			lastFrame = now;
			lastTouches = Input.touches;
		}

		// Does one command; false to quit.
		static bool Do(string line)
		{
			string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return true;
			try
			{
				switch (w[0])
				{
					case "quit":
						return false;
					case "wait":
						double end = clock.Elapsed.TotalSeconds + Num(w[1]);
						while (clock.Elapsed.TotalSeconds < end && !Application.quitRequested) Frame();
						break;
					case "click":
						// A tap, as NGUI's camera sends it: pressed (the object takes the focus from the one that had it),
						// released, clicked.
						GameObject tapped = Object(w[1]);
						if (tapped == null) break;
						tapped.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
						if (tapped != selected)
						{
							if (selected != null) selected.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
							tapped.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
							selected = tapped;
						}
						tapped.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
						tapped.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
						break;
					case "drag":
						// A drag on an object by DX DY: pressed, dragged, released, and no click.
						GameObject dragged = Object(w[1]);
						if (dragged == null) break;
						dragged.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
						dragged.SendMessage("OnDrag", new Vector2(Num(w[2]), Num(w[3])), SendMessageOptions.DontRequireReceiver);
						dragged.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
						break;
					case "send":
						GameObject to = Object(w[1]);
						if (to == null) break;
						if (w.Length > 3) to.SendMessage(w[2], Rest(line, 3));
						else to.SendMessage(w[2]);
						break;
					case "input":
						UIInput field = Object(w[1])?.GetComponent<UIInput>();
						if (field == null) { Console.WriteLine("no input field at " + w[1]); break; }
						// Typed, then the keyboard's done: the field loses the focus. A keyboard the game opened gets the text too.
						field.text = Rest(line, 2);
						if (TouchScreenKeyboard.last != null && !TouchScreenKeyboard.last.done) { TouchScreenKeyboard.last.text = field.text; TouchScreenKeyboard.last.done = true; }
						field.gameObject.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
						if (selected == field.gameObject) selected = null;
						break;
					case "mouse":
						if (w[1] == "down" || w[1] == "up") Input.SetMouseButton(int.Parse(w[2]), w[1] == "down");
						else
						{
							Vector3 mouseTo = new Vector3(Num(w[1]), Num(w[2]), 0);
							Input.SetAxis("Mouse X", mouseTo.x - mouse.x);
							Input.SetAxis("Mouse Y", mouseTo.y - mouse.y);
							Input.mousePosition = mouse = mouseTo;
						}
						break;
					case "wheel":
						Input.SetAxis("Mouse ScrollWheel", Num(w[1]));
						break;
					case "key":
						Input.SetKey(string.Join(" ", w, 1, w.Length - 2), w[w.Length - 1] == "on");
						break;
					case "touch":
						Touches(w);
						break;
					case "show":
						Show(w.Length > 1 ? Rest(line, 1) : null);
						break;
					default:
						Console.WriteLine("unknown command: " + line);
						break;
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
			{
				Console.WriteLine("bad command: " + line);
			}
			return true;
		}

		static float Num(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		// The text after the first n words of the line.
		static string Rest(string line, int n)
		{
			string[] parts = line.Split(new[] { ' ' }, n + 1, StringSplitOptions.RemoveEmptyEntries);
			return parts.Length > n ? parts[n] : string.Empty;
		}

		static GameObject Object(string path)
		{
			GameObject go = GameObject.Find(path);
			if (go == null) Console.WriteLine("no active object at " + path);
			return go;
		}

		// touch X Y PHASE [X Y PHASE ...]: the fingers on the screen this frame, the first one first;
		// each finger's move is measured from where it was in the last frame.
		static void Touches(string[] w)
		{
			List<Touch> touches = new List<Touch>();
			for (int i = 1; i + 2 < w.Length; i += 3)
			{
				int finger = touches.Count;
				Vector2 pos = new Vector2(Num(w[i]), Num(w[i + 1]));
				Touch t = new Touch();
				t.fingerId = finger;
				t.position = pos;
				t.phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[i + 2], true);
				t.deltaPosition = finger < lastTouches.Length && t.phase != TouchPhase.Began ? pos - lastTouches[finger].position : Vector2.zero;
				t.deltaTime = (float)FrameSeconds;
				touches.Add(t);
			}
			if (touches.Count == 0) throw new FormatException();
			Input.SetTouches(touches.ToArray());
			Input.mousePosition = mouse = touches[0].position;
		}

		// Prints the active objects under path (or under every root), indented, with what their widgets hold (floating texts too).
		static void Show(string path)
		{
			StringBuilder sb = new StringBuilder();
			if (path == null)
			{
				foreach (GameObject root in FrameLoop.Roots)
					if (root.activeInHierarchy) Tree(root, 0, sb);
			}
			else
			{
				GameObject go = Object(path);
				if (go != null) Tree(go, 0, sb);
			}
			Console.Write(sb.ToString());
			Console.Out.Flush();
		}

		// A widget's colour when it is not plain white: a name or its components (0 to 1).
		static string Tint(Color c)
		{
			if (c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1) return string.Empty;
			if (c.a == 1 && c.b < 0.1f && c.g < 0.1f && c.r > 0.9f) return " red";
			if (c.a == 1 && c.r < 0.1f && c.g < 0.1f && c.b < 0.1f) return " black";
			if (c.a == 1 && c.b < 0.1f && c.r == 1) return " yellow";
			if (c.a == 1 && c.b < 0.1f && c.r < 0.1f) return " green";
			return string.Format(CultureInfo.InvariantCulture, " rgba({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", c.r, c.g, c.b, c.a);
		}

		static string Vec(Vector3 v)
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#})", v.x, v.y, v.z);
		}

		static void Tree(GameObject go, int depth, StringBuilder sb)
		{
			sb.Append(' ', depth * 2).Append(go.name);
			List<string> parts = new List<string>();
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c is Transform) continue;
				if (c is UILabel) parts.Add("label \"" + ((UILabel)c).text + "\"" + Tint(((UILabel)c).color));
				else if (c is UIInput) parts.Add("input \"" + ((UIInput)c).text + "\"");
				else if (c is UICheckbox) parts.Add(((UICheckbox)c).isChecked ? "checked" : "unchecked");
				else if (c is UISprite) parts.Add("sprite \"" + ((UISprite)c).spriteName + "\"" + Tint(((UISprite)c).color));
				else if (c is Renderer) parts.Add("shader \"" + ((Renderer)c).material.shader?.name + "\"");
				else if (c is FTReposition || c is UITweener) parts.Add(c.GetType().Name + " at " + Vec(go.transform.localPosition));
				else if (c is UISlider) parts.Add("slider " + ((UISlider)c).sliderValue.ToString(CultureInfo.InvariantCulture));
				else if (c is NLabelChatMsgCell || c is NGuideArrowsFlicker) parts.Add(c.GetType().Name + " at " + Vec(go.transform.localPosition));
				else if (c is BoxCollider) parts.Add("BoxCollider " + Vec(((BoxCollider)c).size) + " at " + Vec(((BoxCollider)c).center));
				else if (c is AudioSource) parts.Add(((AudioSource)c).isPlaying ? "audio playing" : "audio stopped");
				else if (c is HUDText && ((HUDText)c).entries.Count > 0) parts.Add("texts " + string.Join(" ", ((HUDText)c).entries.ConvertAll(e => "\"" + e.text + "\"" + Tint(e.color))));
				else if (c is Camera) parts.Add("Camera size " + ((Camera)c).orthographicSize.ToString(CultureInfo.InvariantCulture) + " at " + Vec(go.transform.position));
				else parts.Add(c.GetType().Name);
			}
			if (go == ScreenDrag.movetarget) parts.Add("drag target at " + Vec(go.transform.position) + " turned " + go.transform.rotation.eulerAngles.y.ToString("0.#", CultureInfo.InvariantCulture));
			if (parts.Count > 0) sb.Append("  [").Append(string.Join(", ", parts)).Append(']');
			sb.Append('\n');
			for (int i = 0; i < go.transform.childCount; i++)
			{
				GameObject child = go.transform.GetChild(i).gameObject;
				if (child.activeSelf) Tree(child, depth + 1, sb);
			}
		}
	}
}
