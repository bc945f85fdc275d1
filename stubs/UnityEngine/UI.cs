// Stand-in for the Unity engine: UI components, UnityEvents and the EventTrigger that pointer events from the host go through.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		protected List<Delegate> calls = new List<Delegate>();
		internal UnityEventBase Copy(Func<object, object> map)
		{
			var e = (UnityEventBase)MemberwiseClone();
			e.calls = calls.ConvertAll(d => (Delegate)map(d));
			return e;
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in calls.ToArray()) c(arg0); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}

	/// <summary>
	/// This Button has no onClick event, unlike Unity's.
	/// </summary>
	public class Button : Behaviour { }

	public class Dropdown : Behaviour
	{
		/// <summary>
		/// Setting value raises no onValueChanged here, as Unity's Dropdown does; the same holds
		/// for Toggle.isOn below.
		/// </summary>
		public int value;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }

	public class PointerEventData : BaseEventData
	{
		public Vector2 position;
	}

	public enum EventTriggerType { PointerDown, PointerUp, Drag }

	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }

	// The host calls the handlers as the EventSystem would; each runs the entries of its type.
	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent : Events.UnityEvent<BaseEventData> { }
		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback;
		}
		public List<Entry> triggers = new List<Entry>();
		void Run(EventTriggerType id, BaseEventData data)
		{
			foreach (var e in triggers.ToArray()) if (e.eventID == id) e.callback.Invoke(data);
		}
		public void OnPointerDown(PointerEventData eventData) => Run(EventTriggerType.PointerDown, eventData);
		public void OnPointerUp(PointerEventData eventData) => Run(EventTriggerType.PointerUp, eventData);
		public void OnDrag(PointerEventData eventData) => Run(EventTriggerType.Drag, eventData);
	}
}
