// Stand-in for the Unity engine's UI and event system (UnityEngine.UI, UnityEngine.EventSystems):
// a plain replacement, not the engine, with only the members that the scripts call.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public int fontSize = 14;
		public Color color = new Color(0.196f, 0.196f, 0.196f, 1f);
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class LayoutElement : Behaviour
	{
		public float minHeight;
	}

	public class ScrollRect : Behaviour
	{
		public RectTransform content;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
