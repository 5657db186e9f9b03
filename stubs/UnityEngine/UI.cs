// Stand-in for the Unity engine's UI and event system: Button, Text, Image and the pointer
// handlers, with only the members that src/ and the player call.
using System;

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
		public Action onClick;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;
		public Sprite sprite;

		public float fillAmount
		{
			get { return fill; }
			set { fill = Mathf.Clamp01 (value); }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}
