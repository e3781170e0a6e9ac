/*
 * Checks the main menu through click commands: the input, throttle-zero and dead-zone toggles with
 * their labels and prefs, the quality spinner, help, the level buttons, quit, and the stick
 * preview on level 0. Labels are read from each button's Text child, which is outside the scene
 * list.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void InputButtonSwitchesControllerAndTouchscreen()
	{
		Start("load 0");
		Assert.Equal("Input: Touchscreen controls", Label("button_inputselect"));
		// 0.3 dims the setup button while touch input is chosen; choosing controller input raises
		// it and the other two buttons to 1.
		Assert.Equal(0.3f, Part<CanvasGroup>("button_setup").alpha);

		Run("click inputselect");
		Assert.Equal(0, PlayerPrefs.GetInt("keyboardinput"));
		Assert.Equal("Input: Xbox/USB Controller", Label("button_inputselect"));
		foreach (string button in new[] { "button_setup", "button_throttlezeroselect", "button_deadzone" }) {
			Assert.Equal(1f, Part<CanvasGroup>(button).alpha);
		}

		Run("click inputselect");
		Assert.Equal(1, PlayerPrefs.GetInt("keyboardinput"));
		Assert.Equal(0.3f, Part<CanvasGroup>("button_deadzone").alpha);
	}

	[Fact]
	public void ThrottleZeroAndDeadZoneButtonsToggle()
	{
		Start("load 0");
		Assert.Equal("Throttle\r\nzero at\r\ncenter", Label("button_throttlezeroselect"));
		Assert.Equal("Dead\r\nzone\r\nis on", Label("button_deadzone"));

		Run("click throttlezeroselect", "click deadzone");
		Assert.Equal(1, PlayerPrefs.GetInt("throttlezero"));
		Assert.Equal("Throttle\r\nzero at\r\nbottom", Label("button_throttlezeroselect"));
		// The default of 1 makes this check fail if the pref was never written.
		Assert.Equal(0, PlayerPrefs.GetInt("deadzone", 1));
		Assert.Equal("Dead\r\nzone\r\nis off", Label("button_deadzone"));

		Run("click throttlezeroselect", "click deadzone");
		Assert.Equal(0, PlayerPrefs.GetInt("throttlezero", 1));
		Assert.Equal("Dead\r\nzone\r\nis on", Label("button_deadzone"));
	}

	[Fact]
	public void QualitySpinnerStepsWrapsAndTurns()
	{
		Start("load 0", "click quality_spinner");
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Run("frames 1");
		Assert.Equal(120 + 60 / 11f, GameObject.Find("quality_spinner").transform.localEulerAngles.z, 3);

		// These five clicks make six from the start, and the level wraps back to 0.
		Run("click quality_spinner", "click quality_spinner", "click quality_spinner", "click quality_spinner", "click quality_spinner");
		Assert.Equal(0, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void HelpButtonSwapsLogoAndHelp()
	{
		Start("load 0", "click help");
		Assert.Equal("help", Part<Image>("Image").sprite.name);
		Run("click help");
		Assert.Equal("logo", Part<Image>("Image").sprite.name);
	}

	[Fact]
	public void LevelButtonsShowLoadingAndLoadTheirLevel()
	{
		string[] levels = { "setup", "desert", "island", "meadow" };
		for (int level = 1; level <= 4; level++) {
			// Start resets the state on each pass. The level appears only after "frames 1",
			// because a click can only queue it.
			Start("load 0", "click " + levels[level - 1]);
			if (level > 1) {
				Assert.Equal("loading", Part<Image>("button_" + levels[level - 1]).sprite.name);
			}
			Run("frames 1");
			Assert.Equal(level, Application.loadedLevel);
		}

		Start("load 0", "click quit");
		Assert.True(Application.quit);
	}

	[Fact]
	public void StickPreviewFollowsCalibratedAxes()
	{
		// lefthoriz 7 maps the left horizontal stick to joyaxis07, the axis set to 1 below.
		Start("pref lefthoriz 7", "pref lefthoriz_invertera 0", "load 0", "axis joyaxis07 1", "axis joyaxis02 1", "axis joyaxis05 0.5", "frames 1");
		Near(-24.5f, -20, 0, GameObject.Find("joy_stick_left").transform.localPosition);
		Near(8.5f, -29, 0, GameObject.Find("joy_stick_right").transform.localPosition);
	}
}
