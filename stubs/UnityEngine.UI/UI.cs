// Stand-in for Unity's UI components (UnityEngine.UI): they keep what they are given; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount;
		public Color color;
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour { }
}
