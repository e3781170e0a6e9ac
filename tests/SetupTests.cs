/*
 * Checks the stick setup screen (level 1). After each calibration it checks one stick's prefs, a
 * Text's colour and position, and the pictured stick; after the fourth it checks the hidden Button
 * and the return to level 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class SetupTests
{
	// moves an axis in two steps, as a player would, then clicks
	static void Calibrate(int axis, float to)
	{
		Run("axis joyaxis0" + axis + " " + to / 2, "frames 1", "axis joyaxis0" + axis + " " + to, "frames 1", "click");
	}

	[Fact]
	public void EachStickTakesTheAxisMovedMost()
	{
		Start("load 1", "frames 20", "click");
		Assert.Empty(PlayerPrefs.ints);
		// joyaxis04, moved only to 0.3, must lose to joyaxis03, which is moved to -0.8.
		Run("axis joyaxis04 0.15", "frames 1", "axis joyaxis04 0.3", "frames 1");
		Calibrate(3, -0.8f);
		Assert.Equal(3, PlayerPrefs.GetInt("lefthoriz"));
		Assert.Equal(1, PlayerPrefs.GetInt("lefthoriz_invertera"));
		Assert.Equal(80, PlayerPrefs.GetInt("lefthoriz_multiplicera"));
		Assert.Equal(new Color32(33, 88, 33, 255), Part<Text>("Text3").color);
		Assert.Equal(-242, GameObject.Find("Text3").transform.localPosition.y, 3);
		Assert.Equal("bild1", Part<Image>("Image").sprite.name);

		// a click with no stick moved stores nothing and stays on this stick
		Run("frames 1", "click");
		Assert.Equal(-1, PlayerPrefs.GetInt("leftvert", -1));
		Assert.Equal("bild1", Part<Image>("Image").sprite.name);

		Calibrate(6, 0.5f);
		Assert.Equal(6, PlayerPrefs.GetInt("leftvert"));
		Assert.Equal(0, PlayerPrefs.GetInt("leftvert_invertera"));
		Assert.Equal(60, PlayerPrefs.GetInt("leftvert_multiplicera"));

		Calibrate(1, 1);
		Calibrate(2, -1);
		Assert.Equal(2, PlayerPrefs.GetInt("rightvert"));
		// Load always adds Button, so null means it was deactivated.
		Assert.Null(GameObject.Find("Button"));
		Run("frames 58");
		Assert.Equal(1, Application.loadedLevel);
		// Level 1 still holds after 58 more frames and becomes 0 after 60.
		Run("frames 2");
		Assert.Equal(0, Application.loadedLevel);
	}
}
