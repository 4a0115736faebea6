// Stand-in for Unity's UI: RectTransform, Text, Image, Button, Scrollbar and the EventSystem. No layout engine:
// the components keep the state the scripts read and write; button presses come from the host as clicks.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>Presses on UI come from the host as button clicks, so no pointer is ever over a UI object.</summary>
	public class EventSystem : Behaviour
	{
		public static EventSystem current { get { return Object.FindObjectOfType<EventSystem>(); } }
		public bool IsPointerOverGameObject() { return false; }
	}
}
