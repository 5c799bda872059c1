/*
 * Builds both levels in code and registers them with PlayerLoop, so loading index 0 runs Home and
 * index 1 runs Game. Small helpers make an object placed relative to its parent, add a box
 * collider or a renderer with a named blank texture, or put together a repeated piece such as a
 * pickup, a head with its hat, a window or a road segment. Game builds templates under an inactive
 * holder, then the live objects, and hands both to the scripts' fields. Load wakes scripts only
 * after the builder returns, so Awake already sees every field set here.
 */
using UnityEngine;

// The game's two levels, built from the project's classes as the Unity scenes hold them. Art is blank placeholders.
public static class Levels
{
	/// <summary>
	/// Must run before PlayerLoop.Load, which looks a builder up by its index; Main calls this once
	/// and then loads level 0.
	/// </summary>
	public static void Register()
	{
		Screen.width = 1024;
		Screen.height = 768;
		LayerMask.layerNames[8] = "Wall";
		PlayerLoop.AddLevel(0, Home);
		PlayerLoop.AddLevel(1, Game);
	}

	/// <summary>
	/// Each call makes a new texture, even for a name used before; only the name tells textures
	/// apart, and the name is what Program.Print shows.
	/// </summary>
	static Texture Tex(string name)
	{
		Texture t = new Texture();
		t.name = name;
		return t;
	}
	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}
	static Renderer Show(GameObject go, string texture)
	{
		Renderer r = go.AddComponent<Renderer>();
		r.material.mainTexture = Tex(texture);
		return r;
	}
	static GameObject Camera()
	{
		GameObject cam = Make("Main Camera", null, 0, 3.5f, -5);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}

	static void Home()
	{
		GameObject cam = Camera();
		MainUI ui = cam.AddComponent<MainUI>();
		ui._GoButton = Tex("go");
		ui._CustomSkin = new GUISkin();
		UIRole role = cam.AddComponent<UIRole>();
		role._StartPos = new Vector2(-0.3f, 0.5f);
		role._TargetPos = new Vector2(0.3f, 0.5f);
		role._fSize = 0.5f;
		role._BackgroundTex = Tex("role");
	}

	/// <summary>
	/// A pickup carries the Diamond script, an Animation, a trigger box one unit wide centered on
	/// it and a texture with its own name; that name is also how a "send" line in Program finds the
	/// object.
	/// </summary>
	static GameObject Pickup(string name, GameObject parent, float x, float y)
	{
		GameObject go = Make(name, parent, x, y, 0);
		go.AddComponent<Diamond>();
		go.AddComponent<Animation>();
		Box(go, Vector3.zero, Vector3.one, true);
		Show(go, name);
		return go;
	}
	/// <summary>
	/// The head gets a solid 0.8 cube; the hat child sits 0.5 above the head's center, so its
	/// 0.3-high box spans 0.35 to 0.65 and starts just below the head box's top at 0.4.
	/// </summary>
	static GameObject Head(string name, GameObject parent, float y)
	{
		GameObject head = Make(name, parent, 0, y, 0);
		head.AddComponent<boyhead>();
		Box(head, Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), false);
		GameObject hat = Make("hat", head, 0, 0.5f, 0);
		hat.AddComponent<boyHat>();
		Box(hat, Vector3.zero, new Vector3(0.8f, 0.3f, 0.8f), false);
		return head;
	}
	/// <summary>
	/// The background texture takes the window's name; the three windows differ only in that name
	/// and the flags: PauseWnd has _bPause, HigherScoreWnd has _bShare, OverWnd has neither.
	/// </summary>
	static GameObject Window(string name, GameObject parent, bool pause, bool share)
	{
		GameObject go = Make(name, parent, 0, 0, 0);
		UIWindows w = go.AddComponent<UIWindows>();
		w._bPause = pause;
		w._bShare = share;
		w._ResetButtonTex = Tex("reset");
		w._HomeButtonTex = Tex("home");
		w._BackgroundTex = Tex(name);
		w._ShareTex = Tex("share");
		w._PauseTex = Tex("resume");
		return go;
	}
	/// <summary>
	/// The piece's trigger box, 40 x 12 x 10 centered 5 up, spans x -20 to 20 and y -1 to 11 around
	/// the piece; the Earth-tagged ground box, 1 high and centered at y -0.5, puts the road's top
	/// face at y 0.
	/// </summary>
	static GameObject Road(string name, GameObject parent, float x)
	{
		GameObject piece = Make(name, parent, x, 0, 0);
		piece.AddComponent<Segment>();
		Box(piece, new Vector3(0, 5, 0), new Vector3(40, 12, 10), true);
		GameObject ground = Make("Ground", piece, 0, 0, 0);
		ground.tag = "Earth";
		Box(ground, new Vector3(0, -0.5f, 0), new Vector3(40, 1, 10), false);
		Show(ground, "road");
		return piece;
	}

	static void Game()
	{
		// Prefabs lie under an inactive holder: they never run, their clones do.
		GameObject prefabs = Make("Prefabs", null, 0, 0, 0);
		prefabs.SetActive(false);
		GameObject coin = Make("UICoin", prefabs, 0, 0, 0);
		coin.AddComponent<UICoin>();
		Box(coin, Vector3.zero, new Vector3(0.4f, 0.4f, 0.4f), true);
		Show(coin, "coin");
		GameObject number = Make("Number", prefabs, 0, 0, 0);
		ZFUINumber digits = number.AddComponent<ZFUINumber>();
		digits._TextureArray = new Texture[10];
		for (int i = 0; i < 10; i++) digits._TextureArray[i] = Tex(i.ToString());
		digits._PlusFlag = Tex("+");
		number.AddComponent<Renderer>();
		number.AddComponent<Animation>();
		GameObject score = Make("Score", prefabs, 0, 0, 0);
		score.AddComponent<Score>().NumberTemplete = number;
		GameObject bar = Make("ForceBar", prefabs, 0, 0, 0);
		bar.AddComponent<forcebar>();
		// The mesh is a unit square in the xy plane centered on the bar, with corners at plus or
		// minus 0.5; the backing child sits 0.01 further along z.
		bar.AddComponent<MeshFilter>().mesh.vertices = new Vector3[] {
			new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) };
		Show(bar, "force");
		Show(Make("background", bar, 0, 0, 0.01f), "force-background");
		GameObject pauseWnd = Window("PauseWnd", prefabs, true, false);
		GameObject highWnd = Window("HigherScoreWnd", prefabs, false, true);
		GameObject overWnd = Window("OverWnd", prefabs, false, false);
		// Both hats are whole head templates with a hat child, built alike; BigHat differs only in
		// its 1.5 scale.
		GameObject commonHat = Head("CommonHat", prefabs, 0);
		GameObject bigHat = Head("BigHat", prefabs, 0);
		bigHat.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		GameObject backPiece = Make("BackgroundPiece", prefabs, 0, 0, 0);
		Show(backPiece, "background");
		GameObject[] foods = { Pickup("glodcoin", prefabs, 0, 0), Pickup("GoldIngot", prefabs, 0, 0) };

		GameObject cam = Camera();
		cam.AddComponent<TouchInputMgr>();
		SmoothFollowCShap follow = cam.AddComponent<SmoothFollowCShap>();
		UIRoot root = cam.AddComponent<UIRoot>();
		root._GoldCoin = coin;
		root._GoldScore = score;
		root._ForceBar = bar;
		root._OverWndTemplete = overWnd;
		root._HigherScoreWndTemplete = highWnd;
		root._PauseWndTemplete = pauseWnd;
		root._CustomSkin = new GUISkin();
		root._PauseTex = Tex("pause");
		cam.AddComponent<FligCtrl>()._JumpTex = Tex("jump");
		SteerSimpleCtrlUI steer = cam.AddComponent<SteerSimpleCtrlUI>();
		steer._LeftButtonTex = Tex("left");
		steer._RightButtonTex = Tex("right");
		steer._LeftDownButtonTex = Tex("left-down");
		steer._RightDownButtonTex = Tex("right-down");

		// The player starts 1 above the road's top face; the camera's follow script gets its
		// transform, and the head on its boy child sits 1.5 up.
		GameObject player = Make("Player", null, 0, 1, 0);
		player.AddComponent<CharacterController>();
		Persion2 persion = player.AddComponent<Persion2>();
		persion._CommonHatTemplete = commonHat;
		persion._BigHatTemplete = bigHat;
		follow.target = player.transform;
		GameObject boy = Make("boy", player, 0, 0, 0);
		boy.AddComponent<Animator>();
		boy.AddComponent<boybody>();
		Head("head", boy, 1.5f);

		// The chaser starts at x -10, while the player is at x 0; its "hand" child, 0.5 along x
		// and 1 up, goes into badman's _Head.
		GameObject chaser = Make("badman", null, -10, 1, 0);
		chaser.AddComponent<Animation>();
		chaser.AddComponent<badman>()._Head = Make("hand", chaser, 0.5f, 1, 0).transform;
		Make("Animator", chaser, 0, 0, 0).AddComponent<Animator>();

		// The girl stands at (-6, 1, 2); her ball hangs at (0.5, 1.5, 0) from her, has gravity
		// turned off, and its Ball script gets the chaser as _Event.
		GameObject girl = Make("gril", null, -6, 1, 2);
		gril g = girl.AddComponent<gril>();
		g._Stop = -1;
		g._Messages = new Texture[] { Tex("message-1"), Tex("message-2") };
		Make("Animator", girl, 0, 0, 0).AddComponent<Animator>();
		GameObject ball = Make("CurBall", girl, 0.5f, 1.5f, 0);
		ball.AddComponent<Rigidbody>().useGravity = false;
		Box(ball, Vector3.zero, new Vector3(0.6f, 0.6f, 0.6f), false);
		ball.AddComponent<Ball>()._Event = chaser;
		g._Ball = ball;

		// Pieces start every 100 on x, so with 40-wide pieces Segment0 covers x -20 to 20 and
		// Segment1 covers 80 to 120.
		GameObject roads = Make("SegmentMgr", null, 0, 0, 0);
		roads.AddComponent<SegmentMgr>();
		GameObject first = Road("Segment0", roads, 0);
		// Segment0's five pickups sit 3.5 above its road, from x 2 to 16; only the speed coin gets
		// a _ValidTime, of 8.
		Pickup("glodcoin", first, 2, 3.5f);
		Pickup("GoldIngot", first, 4, 3.5f);
		Pickup("SpeedCoin", first, 8, 3.5f).GetComponent<Diamond>()._ValidTime = 8;
		Pickup("Hat", first, 12, 3.5f);
		Pickup("BigBall", first, 16, 3.5f);
		Pickup("glodcoin", Road("Segment1", roads, 100), 0, 3.5f);
		Pickup("GoldIngot", Road("Segment2", roads, 200), 0, 3.5f);
		Pickup("BigBall", Road("Segment3", roads, 300), 0, 3.5f);
		GameObject spot = Make("RandomFood", Road("Segment4", roads, 400), 0, 3.5f, 0);
		spot.AddComponent<RandomFood>()._RandomObjList = foods;

		Make("Background", null, 0, 0, 0).AddComponent<Background>()._backgroundTemplete = backPiece;
	}
}
