/*
 * Each input line is one command: step frames and print the scene, set an axis, a mouse button or
 * a touch, or send a message to a named object. A failing line prints "!", the line and the error,
 * and reading goes on.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

// The host: loads the home level and runs the player loop, with standard input for the touch screen,
// mouse, keyboard and the engine's physics and animation events, one line each.
public static class Program
{
	public static void Main(string[] args)
	{
		// The invariant culture keeps the decimal point a dot in Print's numbers, whatever the
		// machine's settings.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The first argument must be a RuntimePlatform name as written, such as WindowsEditor; a
		// bad one throws before the loop starts.
		if (args.Length > 0) Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[0]);
		Levels.Register();
		PlayerLoop.Load(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			try { Run(w); }
			catch (Exception e) { Console.WriteLine("! " + line + ": " + e.Message); }
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Run(string[] w)
	{
		switch (w[0])
		{
		case "frames":
			// "frames 3" runs three frames, then prints once; a count of zero still prints.
			for (int i = int.Parse(w[1]); i > 0; i--) PlayerLoop.Frame();
			Console.Write(Print());
			break;
		case "axis":
			Input.SetAxis(w[1], F(w[2]));
			break;
		case "mouse":
			Vector3 at = new Vector3(F(w[2]), F(w[3]), 0);
			// Any word other than "move" and "down" counts as a release of button 0; both a press
			// and a release also set the mouse position.
			if (w[1] == "move") Input.mousePosition = at;
			else Input.SetMouseButton(0, w[1] == "down", at);
			break;
		case "touch":
			// Phase names ignore case, so "touch 0 began 100 200" starts finger 0.
			TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[2], true);
			Input.SetTouch(int.Parse(w[1]), phase, new Vector2(F(w[3]), F(w[4])));
			break;
		case "send":
			Send(w[1], w[2], w.Length > 3 ? w[3] : null);
			break;
		default:
			throw new ArgumentException("unknown command");
		}
	}

	// What the physics engine or an animation event would send.
	public static void Send(string target, string message, string other)
	{
		GameObject go = GameObject.Find(target);
		if (go == null) throw new ArgumentException("no active object " + target);
		if (other == null)
		{
			go.SendMessage(message);
			return;
		}
		GameObject with = GameObject.Find(other);
		if (with == null) throw new ArgumentException("no active object " + other);
		// OnCollision messages get a Collision built around the other object's collider; every
		// other message gets the collider itself.
		if (message.StartsWith("OnCollision")) go.SendMessage(message, new Collision(with.collider));
		else go.SendMessage(message, with.collider);
	}

	public static string Print()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("level {0}  time {1:F2}  timeScale {2}  best {3}\n", Application.loadedLevel, Time.time, Time.timeScale, PlayerPrefs.GetInt("score"));
		sb.Append("gui:");
		// Each drawn texture shows as its name followed by its rectangle, e.g. " go(10, 20, 100,
		// 50)".
		foreach (var d in GUI.Drawn) sb.Append(" " + d.Value.name + d.Key);
		sb.Append("\n");
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (t.parent == null) Tree(sb, t, "");
		return sb.ToString();
	}

	static void Tree(StringBuilder sb, Transform t, string indent)
	{
		// An inactive object is skipped together with all its children, so the template holder
		// never prints.
		if (!t.gameObject.activeSelf) return;
		sb.Append(indent + t.name + " " + t.position);
		Vector3 s = t.localScale;
		// A uniform scale prints as one number, e.g. " x1.5" for BigHat.
		if (s != Vector3.one) sb.Append(" x" + (s.x == s.y && s.y == s.z ? s.x.ToString("0.##") : s.ToString()));
		Renderer r = t.GetComponent<Renderer>();
		if (r != null && r.material.mainTexture != null) sb.Append(" [" + r.material.mainTexture.name + (r.enabled ? "" : ", hidden") + "]");
		sb.Append("\n");
		for (int i = 0; i < t.childCount; i++) Tree(sb, t.GetChild(i), indent + "  ");
	}
}
