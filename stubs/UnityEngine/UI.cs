// Stand-in for Unity's UI components (not a renderer): they keep what the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public Color color = new Color (0f, 0f, 0f);
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Button : Behaviour { }
}
