/*
 * Tests the touch controls: a SteerDirUI joystick added to the main camera with textures named
 * ring and knob, plus taps and a tap button. Play.Touch sets one finger's phase and position and
 * runs a frame. The tests then read the direction, the steer vector, the tap and steer flags, the
 * drawn textures and the camera's audio. In these tests, touches near (400, 400) steer and touches
 * at x 800 count as taps.
 */
using UnityEngine;
using Xunit;
using Dir = SteerDirCtrl.SteerDirection;

public class TouchTests
{
	static SteerDirUI Joystick()
	{
		Play.Level(1);
		GameObject cam = Camera.main.gameObject;
		// The test checks an AudioSource on the camera that plays while steering.
		cam.AddComponent<AudioSource>();
		SteerDirUI steer = cam.AddComponent<SteerDirUI>();
		steer.SteerImage = new Texture { name = "ring" };
		steer.PoleImage = new Texture { name = "knob" };
		Play.Frames(1);
		return steer;
	}
	/// <summary>
	/// Moves the finger to an offset from the (400, 400) start and returns the direction that
	/// results.
	/// </summary>
	static Dir Drag(SteerDirUI steer, int finger, float x, float y)
	{
		Play.Touch(finger, TouchPhase.Moved, 400 + x, 400 + y);
		return steer.GetDirectionStatus();
	}

	[Fact]
	public void JoystickShowsReportsDirectionsDropsAndTaps()
	{
		SteerDirUI steer = Joystick();
		AudioSource sound = steer.GetComponent<AudioSource>();
		Play.Touch(0, TouchPhase.Began, 400, 400);
		Assert.True(Play.Drawn("ring") && Play.Drawn("knob"));
		Assert.True(sound.isPlaying);
		// An offset of 3 pixels stays CENTER with a zero steer vector, while 10 pixels picks a
		// side with a unit vector.
		Assert.Equal(Dir.CENTER, Drag(steer, 0, 3, 0));
		Assert.Equal(Vector2.zero, steer.GetSteerDir());
		Assert.Equal(Dir.RIGHT, Drag(steer, 0, 10, 0));
		Assert.Equal(new Vector2(1, 0), steer.GetSteerDir());
		Assert.Equal(Dir.UP, Drag(steer, 0, 0, 10));
		Assert.Equal(Dir.LEFT, Drag(steer, 0, -10, 0));
		Assert.Equal(Dir.DOWN, Drag(steer, 0, 0, -10));
		// After DOWN, moving to +25 and then +10 on x still reports DOWN.
		Assert.Equal(Dir.DOWN, Drag(steer, 0, 25, 0));
		Assert.Equal(Dir.DOWN, Drag(steer, 0, 10, 0));
		Play.Touch(0, TouchPhase.Ended, 410, 400);

		// A press and release without moving ends steering, hides the ring and stops the sound.
		Play.Touch(1, TouchPhase.Began, 400, 400);
		Play.Touch(1, TouchPhase.Ended, 400, 400);
		Assert.False(steer.IsSteer());
		Assert.False(Play.Drawn("ring"));
		Assert.False(sound.isPlaying);

		Play.Touch(2, TouchPhase.Began, 800, 400);
		Play.Touch(2, TouchPhase.Ended, 800, 400);
		// IsTap reports a finished tap once and is cleared by that read.
		Assert.True(steer.IsTap());
		Assert.False(steer.IsTap());

		// Canceled touches count as neither steering nor a tap, and a later tap still registers.
		Play.Touch(3, TouchPhase.Began, 400, 400);
		Play.Touch(3, TouchPhase.Canceled, 400, 400);
		Assert.False(steer.IsSteer());
		Play.Touch(4, TouchPhase.Began, 800, 400);
		Play.Touch(4, TouchPhase.Canceled, 800, 400);
		Assert.False(steer.IsTap());
		Play.Touch(5, TouchPhase.Began, 800, 400);
		Play.Touch(5, TouchPhase.Ended, 800, 400);
		Assert.True(steer.IsTap());
	}

	[Fact]
	public void TapMovedOverTenPixelsBecomesADragAndEachControlFollowsItsFinger()
	{
		SteerDirUI steer = Joystick();
		// Moved 5 pixels the touch is not steering, but moved 400 pixels it steers, and its
		// release is then not a tap.
		Play.Touch(0, TouchPhase.Began, 800, 400);
		Play.Touch(0, TouchPhase.Moved, 805, 400);
		Assert.False(steer.IsSteer());
		Play.Touch(0, TouchPhase.Moved, 400, 400);
		Assert.True(steer.IsSteer());
		Play.Touch(0, TouchPhase.Ended, 400, 400);
		Assert.False(steer.IsTap());
		Assert.False(steer.IsSteer());

		// Finger 2 presses the right walk button at (250, 80) while finger 1 steers, and it leaves
		// the joystick at CENTER.
		Play.Touch(1, TouchPhase.Began, 400, 400);
		Play.Touch(2, TouchPhase.Began, 250, 80);
		Play.Touch(2, TouchPhase.Moved, 300, 80);
		Assert.Equal(Dir.CENTER, steer.GetDirectionStatus());
		Assert.Equal(Dir.RIGHT, Drag(steer, 1, 10, 0));
		Play.Touch(1, TouchPhase.Ended, 410, 400);
		Assert.False(steer.IsSteer());
		// When finger 1 stops steering, the simple steer axis from finger 2 stays positive.
		Assert.True(SteerSimpleCtrlUI.GetSteer().GetAxis() > 0);

		// A registered tap button must not be left active by a canceled touch.
		TapCtrl button = new TapCtrl();
		Camera.main.GetComponent<TouchInputMgr>().RegisterTapBtn(button);
		Play.Touch(3, TouchPhase.Began, 900, 700);
		Play.Touch(3, TouchPhase.Canceled, 900, 700);
		Assert.False(button._bActive);
	}
}
