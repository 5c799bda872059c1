using UnityEngine;

// Drives the example's levels through the stand-in's loop, as the player and the engine's events would.
static class Play
{
	public static void Level(int level, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Input.ResetInputAxes();
		Time.timeScale = 1;
		Application.platform = platform;
		PlayerPrefs.SetInt("score", 0);
		Levels.Register();
		PlayerLoop.Load(level);
		Frames(1);
	}
	public static void Frames(int n)
	{
		for (; n > 0; n--) PlayerLoop.Frame();
	}
	// A click on the GUI, measured from the top left.
	public static void Click(float x, float y)
	{
		Input.SetMouseButton(0, true, new Vector3(x, Screen.height - y, 0));
		Frames(1);
	}
	public static void Touch(int finger, TouchPhase phase, float x, float y)
	{
		Input.SetTouch(finger, phase, new Vector2(x, y));
		Frames(1);
	}
	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static Vector3 Pos(string name) { return Find(name).transform.position; }
	public static Transform Player { get { return Find("Player").transform; } }
	public static Rigidbody Ball { get { return Find("CurBall").rigidbody; } }
	public static void Send(string target, string message, string other = null) { Program.Send(target, message, other); }
	public static bool Drawn(string texture) { return GUI.Drawn.Exists(d => d.Value.name == texture); }
	// The HUD score as its digit textures show it.
	public static string Score()
	{
		Transform t = Find("Score(Clone)").transform;
		string s = string.Empty;
		for (int i = 0; i < t.childCount; i++) s += t.GetChild(i).renderer.material.mainTexture.name;
		return s;
	}
	public static float Step()
	{
		Input.SetAxis("Horizontal", 1);
		float x = Player.position.x;
		Frames(1);
		Input.SetAxis("Horizontal", 0);
		return Player.position.x - x;
	}
}
