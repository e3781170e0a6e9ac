/*
 * Drives the flight levels with the same command strings the player reads, then checks the drone's
 * force, torque and sounds, the chase camera and the ball. Game.Start resets prefs and input, so
 * each test sets the prefs it needs before "load". Frame zeroes every Rigidbody before the scripts
 * run, so each force or torque assertion sees only the last frame's sums.
 */
using UnityEngine;
using Xunit;
using static Game;

// the flight scene's addforce: throttlerate 40, yawrate 3, cyclicrate 5, selflevelling 1; a frame's delta is 1.2
public class FlightTests
{
	[Fact]
	public void ControllerFlightUsesCalibratedAxes()
	{
		Start("pref keyboardinput 0", "load 2", "axis joyaxis02 -1", "axis joyaxis01 0.5", "axis joyaxis05 -0.5", "axis joyaxis04 0.5", "frames 11");
		// Find skips inactive objects, and Load always adds CNControlCamera, so null here means
		// the stick object was deactivated.
		Assert.Null(GameObject.Find("CNControlCamera"));
		// 48 is throttlerate 40 times the 1.2 delta. Eleven frames are needed because
		// NoThrottleInTheFirstTenFrames expects no thrust in the first ten.
		Near(0, 48, 0, Drone.force);
		Near(0.33f, 0.9f, -0.33f, Drone.torque);
	}

	[Fact]
	public void TouchFlightUsesTheTwoSticks()
	{
		Start("load 2", "touch left 0.5 0", "touch right 0.5 1", "frames 1");
		Assert.NotNull(GameObject.Find("CNControlCamera"));
		// 24 is half of the full 48.
		Near(0, 24, 0, Drone.force);
		Near(0.66f, 0.9f, -0.33f, Drone.torque);
	}

	[Fact]
	public void KeyboardFlightRampsTheThrottle()
	{
		Start("pref keyboardinput 2", "load 2", "press W", "frames 5", "release W", "press S", "frames 1",
			"axis LeftHorizontal 1", "axis RightVertical 1", "axis RightHorizontal 1", "frames 1");
		Assert.Null(GameObject.Find("CNControlCamera"));
		Near(0, 0.06f * 48, 0, Drone.force);
		Near(0.66f, 1.8f, -0.66f, Drone.torque);
	}

	[Fact]
	public void StabilizerAndRatesScaleTheCyclic()
	{
		Start("pref stabilizer 1", "pref rates 1", "load 2", "touch left 1 0", "touch right 0 0.5", "frames 1");
		Near(0.6f, 3.6f, 0, Drone.torque);
	}

	[Fact]
	public void CrashPlaysTheSoundGoesLimpAndReloads()
	{
		Start("load 3", "hit 0 0 12");
		Assert.True(Sounds[2].isPlaying);
		Assert.Equal(99, Drone.maxAngularVelocity);
		Assert.Equal(0.1f, Drone.drag);
		Run("frames 98");
		Assert.True(Sounds[2].isPlaying);
		// The reload comes on the 99th frame after the hit. Sounds looks up the drone again on
		// each use, so the False check below is made on the new drone's sources.
		Run("frames 1");
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(Sounds[2].isPlaying);
	}

	[Fact]
	public void MotorSoundsFollowThrottleYawAndSticks()
	{
		Start("load 2", "touch left 0.5 1", "touch right 0 1", "frames 1");
		Assert.Equal(0.63f, Sounds[0].volume, 3);
		Assert.Equal(1 * 0.7f * 0.7f + 0.6f + 0.15f, Sounds[0].pitch, 3);
		Assert.Equal(0.45f, Sounds[1].volume, 3);
		Assert.Equal(0.95f, Sounds[1].pitch, 3);
	}

	[Fact]
	public void ChaseCameraLooksAtTheDrone()
	{
		Start("load 2", "move 10 4 -10", "frames 1");
		// 90 matches the heading from the camera's starting point (0, 4, -10) to the drone at (10,
		// 4, -10), which is Atan2(dx 10, dz 0) in LookAt.
		Assert.Equal(50, Part<Camera>("Main Camera").fieldOfView, 3);
		Assert.Equal(90, GameObject.Find("Main Camera").transform.localEulerAngles.y, 3);
		Run("move 0 4 200", "frames 1");
		Assert.Equal(50, Part<Camera>("Main Camera").fieldOfView, 3);
	}

	[Fact]
	public void BallIsPushedByTheAxes()
	{
		Start("load 4", "axis Horizontal 1", "axis Vertical -0.5", "frames 1");
		// 500 × 1 × 0.02 = 10 and 500 × -0.5 × 0.02 = -5, which is speed times axis times
		// Time.deltaTime 0.02.
		Near(10, 0, -5, Part<Rigidbody>("Ball").force);
	}
}

// the rules that flight rests on
public class FlightRuleTests
{
	[Fact]
	public void CalibratedAxisHasDeadZoneInversionAndGain()
	{
		Start("pref keyboardinput 0", "load 2", "axis joyaxis01 -0.05", "frames 11");
		Assert.Equal(0, Drone.torque.y);
		Run("pref deadzone 0", "frames 1");
		Assert.Equal(-0.05f * 1.8f, Drone.torque.y, 3);
		// Unlike the dead-zone pref, the inversion pref is followed by a fresh load.
		Run("pref lefthoriz_invertera 0", "load 2", "frames 1");
		Assert.Equal(0.05f * 1.8f, Drone.torque.y, 3);
		// With gain 50, the 0.3 deflection is expected as 0.6. At 0.6 deflection the torque stops
		// at 1.8 rather than 1.2 × 1.8.
		Run("pref lefthoriz_multiplicera 50", "axis joyaxis01 -0.3", "load 2", "frames 1");
		Assert.Equal(0.6f * 1.8f, Drone.torque.y, 3);
		Run("axis joyaxis01 -0.6", "frames 1");
		Assert.Equal(1.8f, Drone.torque.y, 3);
	}

	[Fact]
	public void ThrottleZeroAtBottomOrCenter()
	{
		Start("pref keyboardinput 0", "load 2", "frames 10");
		Assert.Equal(0, Drone.force.y);
		Run("axis joyaxis02 0.5", "frames 1");
		Assert.Equal(0, Drone.force.y);
		Run("pref throttlezero 1", "frames 1");
		Assert.Equal(12, Drone.force.y, 3);
	}

	[Fact]
	public void NoThrottleInTheFirstTenFrames()
	{
		Start("pref keyboardinput 0", "load 2", "axis joyaxis02 -1", "frames 10");
		Assert.Equal(0, Drone.force.y);
		Run("frames 1");
		Assert.Equal(48, Drone.force.y, 3);
	}

	[Fact]
	public void SelfLevellingTurnsBackTowardsLevel()
	{
		Start("load 2", "turn 20 0 340", "frames 1");
		Near(-22 / 30f * 1.2f, 0, 22 / 30f * 1.2f, Drone.torque);
		Run("turn 340 0 20", "frames 1");
		Near(22 / 30f * 1.2f, 0, -22 / 30f * 1.2f, Drone.torque);
		Run("pref stabilizer 1", "frames 1");
		Near(0, 0, 0, Drone.torque);
	}

	[Fact]
	public void CrashThresholds()
	{
		Start("load 2", "hit 11 0 -11");
		Assert.False(Sounds[2].isPlaying);
		Run("turn 0 0 40", "hit 5 0 -5");
		Assert.False(Sounds[2].isPlaying);
		Run("hit -5.5 0 0");
		Assert.True(Sounds[2].isPlaying);
	}

	[Fact]
	public void UpsideDownOrFallingCrashes()
	{
		Start("load 2", "turn 180 0 0", "hit 0 0 0");
		Assert.True(Sounds[2].isPlaying);
		Start("load 2", "move 0 -1.5 0", "frames 1");
		Assert.True(Sounds[2].isPlaying);
	}

	[Fact]
	public void NoThrustAboveHeightSixty()
	{
		Start("load 2", "touch left 0 1", "move 0 60 0", "frames 1");
		Assert.Equal(0, Drone.force.y);
	}
}
