/*
 * Tests walking and the world that moves with it: keyboard and on-screen button movement, road
 * pieces of type Segment added ahead, background pieces and the following camera. Play.Step holds
 * the horizontal axis for one frame and returns the player's x change, the unit the speed checks
 * use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WalkTests
{
	[Fact]
	public void KeyboardAxisWalksAndTurnsThePlayerOnTheGround()
	{
		Play.Level(1, RuntimePlatform.WindowsPlayer);
		Transform boy = Play.Find("boy").transform;
		Assert.Equal(0.25f, Play.Step(), 3);
		// Walking right sets yaw 90, and walking left later sets 270.
		Assert.Equal(90f, boy.eulerAngles.y, 1);
		Assert.True(boy.GetComponent<Animator>().GetBool("Run"));
		Input.SetAxis("Horizontal", -1);
		// The player is pushed 3 off the z plane, and ten frames later it must be back at z 0 and
		// y 1.
		Play.Player.position += new Vector3(0, 0, 3);
		Play.Frames(10);
		Assert.Equal(270f, boy.eulerAngles.y, 1);
		Assert.Equal(1f, Play.Player.position.y, 3);
		Assert.Equal(0f, Play.Player.position.z, 3);
	}

	[Fact]
	public void HoldingTheRightButtonWalksRampingUpUntilTheFingerSlidesOff()
	{
		Play.Level(1);
		// Holding the right button ramps the speed from 0.02 on the first frame to the full 0.25
		// by the seventeenth, while right-down is drawn.
		Play.Touch(0, TouchPhase.Began, 250, 80);
		float x = Play.Player.position.x;
		Play.Frames(1);
		Assert.Equal(0.02f, Play.Player.position.x - x, 3);
		Play.Frames(15);
		x = Play.Player.position.x;
		Play.Frames(1);
		Assert.Equal(0.25f, Play.Player.position.x - x, 3);
		Assert.True(Play.Drawn("right-down"));
		// Sliding the finger to (600, 80) leaves the button, which stops the player and draws the
		// normal texture.
		Play.Touch(0, TouchPhase.Moved, 600, 80);
		x = Play.Player.position.x;
		Play.Frames(1);
		Assert.Equal(x, Play.Player.position.x, 3);
		Assert.True(Play.Drawn("right"));
	}

	[Fact]
	public void WalkingRightAppendsRandomPiecesEdgeToEdgeKeepingThree()
	{
		Play.Level(1, RuntimePlatform.WindowsPlayer);
		Input.SetAxis("Horizontal", 1);
		GameObject first = Play.Find("Segment0");
		List<Segment> seen = new List<Segment>();
		Segment[] live = null;
		for (int frame = 0; frame < 800; frame++)
		{
			Play.Frames(1);
			// Sorting by bounds centre makes each piece's max x comparable with the next piece's
			// min x, to two decimals.
			live = UnityEngine.Object.FindObjectsOfType<Segment>().OrderBy(s => s.GetBounds().center.x).ToArray();
			Assert.InRange(live.Length, 2, 3);
			for (int i = 1; i < live.Length; i++)
			{
				Assert.Equal(live[i - 1].GetBounds().max.x, live[i].GetBounds().min.x, 2);
				Assert.NotEqual(live[i - 1].name, live[i].name);
			}
			// No piece on the road is a clone of Segment0, so Segment0 is never picked again.
			Assert.DoesNotContain(live, s => s.name == "Segment0(Clone)");
			seen.AddRange(live.Where(s => !seen.Contains(s)));
		}
		Assert.True(seen.Count > 5);
		// The first piece is only deactivated, while every later piece that left the road must be
		// destroyed.
		Assert.True(first != null && !first.activeSelf);
		Assert.All(seen.Where(s => s.name != "Segment0" && !live.Contains(s)), s => Assert.True(s == null));

		// With two pieces to pick from, both are soon on the road and one is taken again.
		PlayerLoop.Load(1);
		// Deactivating Segment3 and Segment4 leaves two pieces to pick from, and the player must
		// still pass x 90 within 400 frames.
		Play.Find("Segment3").SetActive(false);
		Play.Find("Segment4").SetActive(false);
		Play.Frames(400);
		Assert.True(Play.Player.position.x > 90);
	}

	[Fact]
	public void BackgroundAddsAPieceEvery786KeepingThree()
	{
		Play.Level(1);
		// Jumps of about 786 each add one background piece, and after four jumps three remain.
		foreach (float x in new float[] { 1, 790, 1580, 2360 })
		{
			Play.Player.position = new Vector3(x, 1, 0);
			Play.Frames(1);
		}
		Transform back = Play.Find("Background").transform;
		Assert.Equal(3, back.childCount);
		// The three pieces sit at 786 × 2, 3 and 4, that is 1572, 2358 and 3144.
		for (int i = 0; i < 3; i++) Assert.Equal(786f * (i + 2), back.GetChild(i).position.x, 1);
	}

	[Fact]
	public void CameraFollowsStopsAtAWallAndReportsTheVisibleRange()
	{
		Play.Level(1, RuntimePlatform.WindowsPlayer);
		Input.SetAxis("Horizontal", 1);
		Play.Frames(40);
		Transform cam = Camera.main.transform;
		Assert.Equal(Play.Player.position.x, cam.position.x, 3);
		Assert.Equal(-5f, cam.position.z, 3);
		// The expected half-width is tan 30° × the camera-to-player distance × 4/3, and
		// GetDistance must report that range around the camera's x.
		float half = Mathf.Tan(30 * Mathf.Deg2Rad) * Vector3.Distance(cam.position, Play.Player.position) * 4 / 3;
		Vector2 range = cam.GetComponent<SmoothFollowCShap>().GetDistance();
		Assert.Equal(cam.position.x - half, range.x, 1);
		Assert.Equal(cam.position.x + half, range.y, 1);
		Input.SetAxis("Horizontal", 0);
		// A box on the Wall layer between the camera and the player moves the camera from z -5 to
		// -2.45 in one frame.
		GameObject wall = new GameObject("wall");
		wall.layer = LayerMask.NameToLayer("Wall");
		wall.transform.position = new Vector3(Play.Player.position.x, 3, -3);
		wall.AddComponent<BoxCollider>().size = new Vector3(4, 8, 1);
		Play.Frames(1);
		Assert.Equal(-2.45f, cam.position.z, 2);
	}
}
