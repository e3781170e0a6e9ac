/*
 * Checks the serial screen (level 5) and the beta-expired screen (level 6) through the load, type,
 * press and frames commands.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class ScreenTests
{
	[Fact]
	public void SerialScreenShowsAKeptSerialAndQuitsOnEscape()
	{
		Start("load 5");
		int serial = PlayerPrefs.GetInt("serial");
		Assert.Equal("serial: " + serial, Part<Text>("Texten").text);
		// Reloading must show the same serial, which PlayerPrefs keeps across Load.
		Run("load 5");
		Assert.Equal("serial: " + serial, Part<Text>("Texten").text);
		Run("press escape", "frames 1");
		Assert.True(Application.quit);
	}

	[Theory]
	[InlineData("type 123")]
	[InlineData("type")]
	public void SerialScreenRefusesAWrongOrEmptyCode(string command)
	{
		Start("load 5", command, "frames 1");
		Assert.False(PlayerPrefs.ints.ContainsKey("code"));
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void BetaExpiredScreenClearsPrefsOnF12AndQuitsOnEscape()
	{
		// F12 must clear even the serial pref that was set beforehand.
		Start("pref serial 40000", "load 6", "press F12", "frames 1");
		Assert.Empty(PlayerPrefs.ints);
		Run("press escape", "frames 1");
		Assert.True(Application.quit);
	}
}
