/*
 * Checks level 1's ball play through the Play harness. Each test first calls Play.Level to reset
 * the shared scene, then steps frames, sends messages by object name and feeds touches or the
 * mouse. It checks the girl's throw, the push the head gives the ball, the charge bar during a
 * header, when a bounce stops the ball, and how the chaser moves. Push and Bounce set the ball's
 * vertical velocity before sending OnCollisionExit, so each result comes from that one exit alone.
 */
using UnityEngine;
using Xunit;

public class BallTests
{
	static Transform Head { get { return Play.Find("head").transform; } }
	static Renderer Bar { get { return Play.Find("ForceBar(Clone)").renderer; } }
	static Animator Boy { get { return Play.Find("boy").GetComponent<Animator>(); } }
	/// <summary>
	/// Vertex 1's x sits at the bar's share minus 0.5 (see ForceBarClampsItsShareAndCropsTheQuad),
	/// so adding 0.5 gives the share: an x of -0.1 reads as 0.4.
	/// </summary>
	static float BarLength { get { return Bar.GetComponent<MeshFilter>().mesh.vertices[1].x + 0.5f; } }

	// The push the head gives a ball leaving it, by force over one fixed step.
	static float Push(string part, float speed)
	{
		Play.Ball.velocity = new Vector3(0, speed, 0);
		Play.Send(part, "OnCollisionExit", "CurBall");
		// With the stub's mass of 1, AddForce adds force times fixedDeltaTime, so dividing the
		// velocity change by the step recovers the force. A speed of 8 that comes back as 8 + 5·dt
		// reads as 5.
		return (Play.Ball.velocity.y - speed) / Time.fixedDeltaTime;
	}

	[Fact]
	public void GirlWalksToHerStopAndThrowsTheBallIn()
	{
		Play.Level(1);
		Transform girl = Play.Find("gril").transform;
		float stop = girl.GetComponent<gril>()._Stop;
		Play.Frames(60);
		Assert.InRange(girl.position.x, stop, stop + 0.2f);
		Assert.Equal(180f, girl.eulerAngles.y, 1);
		Assert.True(girl.GetComponentInChildren<Animator>().GetBool("bThrow"));
		Play.Send("gril", "OnThrow");
		Rigidbody ball = Play.Ball;
		Assert.Null(ball.transform.parent);
		Assert.True(ball.useGravity);
		// The girl's throw is expected to add a force of 55 over one fixed step to a resting ball.
		Assert.Equal(55 * Time.fixedDeltaTime, ball.velocity.y, 3);
		Play.Frames(240);
		Assert.Contains(GUI.Drawn, d => d.Value.name.StartsWith("message"));
		Play.Frames(12);
		Assert.DoesNotContain(GUI.Drawn, d => d.Value.name.StartsWith("message"));
		Play.Send("gril", "OnThrowEnd");
		Assert.Equal(0f, ball.transform.position.z, 3);
	}

	[Fact]
	public void BallLeavingHeadOrHatGetsPushByItsVerticalSpeed()
	{
		Play.Level(1);
		// The expected push falls as the incoming speed rises: 2 gives 5 + 4/0.22 ≈ 23.18, 8 gives
		// 5, and 13 gives nothing. The hat at speed 0 gives 5 + 6/0.22.
		Assert.Equal(5f, Push("head", 8), 2);
		Assert.Equal(5 + 4 / 0.22f, Push("head", 2), 2);
		Assert.Equal(0f, Push("head", 13), 2);
		Assert.Equal(5 + 6 / 0.22f, Push("hat", 0), 2);
	}

	[Fact]
	public void HoldingJumpNearTheBallChargesTheHeaderUntilTheJumpEnds()
	{
		Play.Level(1);
		Play.Frames(60);
		Play.Touch(0, TouchPhase.Began, 900, 80);
		Play.Frames(25);
		Assert.True(Boy.GetBool("Jump"));
		Assert.True(Bar.enabled);
		Assert.Equal(0.4f, BarLength, 2);
		Play.Touch(0, TouchPhase.Ended, 900, 80);
		// The bar is still shown 98 frames after release and hidden by frame 100, when the charged
		// push above 20 applies.
		Play.Frames(98);
		Assert.True(Bar.enabled);
		Play.Frames(2);
		Assert.False(Bar.enabled);
		Assert.True(Push("head", 8) > 20);

		Play.Touch(1, TouchPhase.Began, 900, 80);
		Play.Frames(10);
		Play.Touch(1, TouchPhase.Ended, 900, 80);
		Play.Send("boy", "OnEndJump");
		Assert.Equal(5f, Push("head", 8), 2);

		Play.Send("boy", "OnStartJump");
		Play.Frames(110);
		// Moving the ball 5 to the right of the head puts it out of reach, so a touch there must
		// not start a jump or show the bar.
		Play.Ball.transform.position = Head.position + Vector3.right * 5;
		Play.Touch(2, TouchPhase.Began, 900, 80);
		Play.Frames(10);
		Assert.False(Boy.GetBool("Jump"));
		Assert.False(Bar.enabled);
	}

	[Fact]
	public void MouseDragChargesTheHeaderOnWindows()
	{
		Play.Level(1, RuntimePlatform.WindowsPlayer);
		Play.Frames(60);
		Input.SetMouseButton(0, true, new Vector3(500, 300, 0));
		Play.Frames(1);
		Input.mousePosition = new Vector3(500, 400, 0);
		Play.Frames(1);
		Assert.True(Boy.GetBool("Jump"));
		// A drag of 100 pixels upward is expected to charge 100 · 0.2 / 50 = 0.4, the same share
		// as the touch test.
		Assert.Equal(100 * 0.2f / 50, BarLength, 3);
	}

	static Rigidbody Thrown()
	{
		Play.Level(1);
		Play.Frames(30);
		Play.Send("gril", "OnThrow");
		Play.Ball.transform.position = new Vector3(1, 1, 0);
		return Play.Ball;
	}
	static bool Bounce(float speed)
	{
		Play.Ball.velocity = new Vector3(0, speed, 0);
		Play.Send("CurBall", "OnCollisionExit", "Ground");
		return !Play.Ball.useGravity;
	}

	[Fact]
	public void BallStopsOnAWeakBounceTheFourthGroundContactOrBehindTheChaser()
	{
		Rigidbody ball = Thrown();
		Assert.True(Bounce(5));
		Assert.True(ball.isKinematic);
		Assert.Equal(1f, Play.Pos("badman").x, 3);
		Assert.True(Play.Find("badman").animation.isPlaying);

		Thrown();
		// Bounce(20) returns false here, so || runs all three. A head contact then resets the
		// count, which lets three more bounces pass before the fourth stops the ball.
		Assert.False(Bounce(20) || Bounce(20) || Bounce(20));
		Play.Send("CurBall", "OnCollisionExit", "head");
		Assert.False(Bounce(20) || Bounce(20) || Bounce(20));
		Assert.True(Bounce(20));

		Thrown();
		// With the chaser placed ahead of the ball (3 against 1), a stop is expected to turn it to
		// face −x, which is 270 degrees.
		Play.Find("badman").transform.position = new Vector3(3, 1, 0);
		Assert.True(Bounce(20));
		Assert.Equal(270f, Play.Find("badman").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void BallLeavingTheVisibleRangeGoesIntoTheChasersHand()
	{
		Rigidbody ball = Thrown();
		ball.transform.position = new Vector3(20, 1, 0);
		Play.Frames(1);
		Assert.Equal("hand", ball.transform.parent.name);
		Assert.False(ball.useGravity);
		float right = Camera.main.GetComponent<SmoothFollowCShap>().GetDistance().y;
		Play.Frames(40);
		Assert.Equal(right, Play.Pos("badman").x, 1);
	}

	[Fact]
	public void ChaserSnapsToThirtyBehindThePlayerAndWalks()
	{
		Play.Level(1);
		Transform chaser = Play.Find("badman").transform;
		Play.Frames(5);
		Assert.Equal(-10f, chaser.position.x, 3);
		Play.Player.position = new Vector3(25, 1, 0);
		Play.Frames(1);
		Assert.Equal(-5f, chaser.position.x, 2);
		Assert.True(chaser.GetComponentInChildren<Animator>().GetBool("Walk"));
	}
}
