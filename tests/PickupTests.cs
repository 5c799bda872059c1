/*
 * Tests pickups on level 1 by sending OnTriggerEnter messages to named pickups through Play.Send
 * and running frames. Each test then reads positions, the HUD score digits, the player's per-frame
 * step or the ball's scale. Every test starts with Play.Level, which resets input, time scale,
 * platform and the saved score, so no test depends on another having run first.
 */
using UnityEngine;
using Xunit;

public class PickupTests
{
	[Fact]
	public void CoinAndIngotFlyToTheHudCoinAndAddElevenInDigits()
	{
		Play.Level(1);
		// Touching the ball starts the flight, and after 30 frames both pickups must sit on the
		// HUD coin to three decimals.
		Play.Send("glodcoin", "OnTriggerEnter", "CurBall");
		Play.Send("GoldIngot", "OnTriggerEnter", "CurBall");
		Play.Frames(30);
		Vector3 hud = Play.Pos("UICoin(Clone)");
		Assert.Equal(0f, Vector3.Distance(hud, Play.Pos("glodcoin")), 3);
		Assert.Equal(0f, Vector3.Distance(hud, Play.Pos("GoldIngot")), 3);
		// Only arrival at the HUD coin counts the value, so the two pickups together must make the
		// digit textures read +11.
		Play.Send("glodcoin", "OnTriggerEnter", "UICoin(Clone)");
		Play.Send("GoldIngot", "OnTriggerEnter", "UICoin(Clone)");
		Play.Frames(1);
		Assert.Equal("+11", Play.Score());
		// Collected pickups must be gone from the road piece Segment0.
		Transform road = Play.Find("Segment0").transform;
		Assert.Null(road.FindChild("glodcoin"));
		Assert.Null(road.FindChild("GoldIngot"));
	}

	[Fact]
	public void SpeedCoinSpeedsThePlayerUntilItsValidTimeEnds()
	{
		// On WindowsPlayer, Play.Step drives the player with the keyboard axis, where WalkTests
		// expects a plain step of 0.25 per frame.
		Play.Level(1, RuntimePlatform.WindowsPlayer);
		Play.Send("SpeedCoin", "OnTriggerEnter", "UICoin(Clone)");
		Transform cam = Camera.main.transform;
		// The speed coin is parented to the camera and placed 0.55 camera-up units below the HUD
		// coin.
		Assert.Equal(Play.Pos("UICoin(Clone)") - cam.up * 0.55f, Play.Pos("SpeedCoin"));
		Assert.Equal(cam, Play.Find("SpeedCoin").transform.parent);
		Assert.Equal(0.35f, Play.Step(), 3);
		// Each Step also runs a frame, so the boost still holds 392 frames after pickup and is
		// over by 402, when the step falls back to 0.25.
		Play.Frames(390);
		Assert.Equal(0.35f, Play.Step(), 3);
		Play.Frames(10);
		Assert.Null(Play.Find("SpeedCoin"));
		Assert.Equal(0.25f, Play.Step(), 3);
	}

	[Fact]
	public void HatPutsOnTheBigHatThenTheCommonOne()
	{
		Play.Level(1);
		// Reaching the HUD coin swaps the boy's head child for BigHat(Clone), which carries
		// boyhead, and 250 frames later for CommonHat(Clone).
		Play.Send("Hat", "OnTriggerEnter", "UICoin(Clone)");
		Play.Frames(1);
		Transform boy = Play.Find("boy").transform;
		Assert.Null(boy.FindChild("head"));
		Assert.NotNull(boy.FindChild("BigHat(Clone)").GetComponent<boyhead>());
		Play.Frames(250);
		Assert.Null(boy.FindChild("BigHat(Clone)"));
		Assert.NotNull(boy.FindChild("CommonHat(Clone)").GetComponent<boyhead>());
	}

	[Fact]
	public void BigBallMakesTheBallBiggerForTenSecondsAfterTheLastOne()
	{
		Play.Level(1);
		GameObject big = Play.Find("BigBall");
		// The copy keeps the name BigBall so that a second pickup of that name can be collected
		// later.
		UnityEngine.Object.Instantiate(big, big.transform.position, big.transform.rotation).name = "BigBall";
		Play.Send("BigBall", "OnTriggerEnter", "CurBall");
		Transform ball = Play.Ball.transform;
		Assert.Equal(1.5f, ball.localScale.x);
		Play.Frames(250);
		// The second pickup comes 250 frames after the first, yet 498 frames later the ball is
		// still 1.5 and only 2 frames after that back to 1, so the timer counts from the last
		// pickup.
		Play.Send("BigBall", "OnTriggerEnter", "CurBall");
		Play.Frames(498);
		Assert.Equal(1.5f, ball.localScale.x);
		Assert.Null(Play.Find("Segment0").transform.FindChild("BigBall"));
		Play.Frames(2);
		Assert.Equal(1f, ball.localScale.x);
	}

	/// <summary>
	/// Places an empty object under Segment0 at (-15, 3, 0) with RandomFood holding the given
	/// prefabs, then runs two frames. Callers expect it destroyed by then, and Unity's overloaded
	/// == reports a destroyed object as null.
	/// </summary>
	static GameObject Spot(GameObject[] prefabs)
	{
		GameObject spot = new GameObject("spot");
		spot.transform.parent = Play.Find("Segment0").transform;
		spot.transform.position = new Vector3(-15, 3, 0);
		spot.AddComponent<RandomFood>()._RandomObjList = prefabs;
		Play.Frames(2);
		return spot;
	}

	[Fact]
	public void RandomSpotTurnsIntoOneOfItsPrefabsOrNothing()
	{
		Play.Level(1);
		Transform road = Play.Find("Segment0").transform;
		int pieces = road.childCount;
		// The spot must leave exactly one new child, named as one of the two prefabs and at the
		// spot's position.
		Assert.True(Spot(new GameObject[] { Play.Find("SpeedCoin"), Play.Find("Hat") }) == null);
		Assert.Equal(pieces + 1, road.childCount);
		Transform food = road.GetChild(pieces);
		Assert.Contains(food.name, new[] { "SpeedCoin", "Hat" });
		Assert.Equal(new Vector3(-15, 3, 0), food.position);
		// With an empty list the spot still removes itself and adds nothing to the road.
		Assert.True(Spot(new GameObject[0]) == null);
		Assert.Equal(pieces + 1, road.childCount);
	}
}
