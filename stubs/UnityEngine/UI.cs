// Stands in for the Unity engine's UI: what a Text and an Image show.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
		/// <summary>
		/// Unity's Text.color is a Color, not a Color32.
		/// </summary>
		public Color32 color;
	}

	public class Image : Component { public Sprite sprite; }
}
