// A plain stand-in for Unity's UI library, which can't be had here: only the members that the game's
// scripts, the example and the tests call. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Image : Behaviour
	{
	}
}
