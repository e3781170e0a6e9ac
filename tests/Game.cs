using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the stand-in's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// runs the example's commands as the program does, from a new start: no prefs, no input
static class Game
{
	public static void Start(params string[] commands)
	{
		PlayerPrefs.DeleteAll();
		Input.axes.Clear();
		Input.held.Clear();
		Input.pressed.Clear();
		Application.quit = false;
		// -1 leaves no level load pending from an earlier test.
		Application.levelToLoad = -1;
		// Each test starts at quality level 0, which the menu spinner counts from.
		QualitySettings.SetQualityLevel(0, true);
		Run(commands);
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands) {
			Player.Do(command);
		}
	}

	public static T Part<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	public static string Label(string name) { return GameObject.Find(name).transform.FindChild("Text").GetComponent<Text>().text; }
	public static Rigidbody Drone { get { return Part<Rigidbody>("drone"); } }
	public static AudioSource[] Sounds { get { return Drone.GetComponents<AudioSource>(); } }

	public static void Near(float x, float y, float z, Vector3 v)
	{
		// Each component may differ by under 0.001.
		Assert.Equal(new[] { x, y, z }, new[] { v.x, v.y, v.z }, (a, b) => System.Math.Abs(a - b) < 0.001);
	}
}
