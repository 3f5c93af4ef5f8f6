// Stand-in for the Unity engine (a host program, not rebuilt): the built-in components and UI that the
// scripts use. Nothing is drawn or animated; each keeps the state that the scripts set for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public readonly List<string> firedTriggers = new List<string>();

		public void SetInteger(string name, int value) => integers[name] = value;
		public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
		public void SetTrigger(string name) => firedTriggers.Add(name);
	}

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
	}

	public class BoxCollider2D : Behaviour
	{
		public Vector2 size;
		public Bounds bounds => new Bounds(transform.position, new Vector3(size.x, size.y, 0f));
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
		public bool raycastTarget = true;
	}

	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public bool IsInteractable() => interactable;
	}

	public class Slider : Behaviour
	{
		public float value;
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
