// Stand-in for Unity's UI package (UnityEngine.UI): the slider's value, the button and the image's sprite.
namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour
	{
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
