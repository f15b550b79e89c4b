// Stand-in for the Unity engine's UI (UnityEngine.UI) and events (UnityEngine.Events): state holders
// whose events call their listeners by method name, as the inspector's persistent listeners do.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		internal class Listener
		{
			public Object target;
			public string method;
			public object argument;
		}

		internal readonly List<Listener> listeners = new List<Listener>();

		// A listener without an argument of its own gets the event's value (a Toggle's isOn).
		public void AddListener(Object target, string method, object argument = null)
		{
			listeners.Add(new Listener { target = target, method = method, argument = argument });
		}

		public void Invoke(object value = null)
		{
			foreach (Listener l in listeners.ToList())
			{
				object argument = l.argument ?? value;
				if (argument == null || !Engine.SendMessage(l.target, l.method, argument)) Engine.SendMessage(l.target, l.method);
			}
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}

	public class Toggle : Component
	{
		public bool isOn;
		public UnityEvent onValueChanged = new UnityEvent();
		public void SetIsOnWithoutNotify(bool value) { isOn = value; }
	}

	// The value is kept in the slider's range.
	public class Slider : Component
	{
		float min, max = 1f, current;
		public float minValue { get { return min; } set { min = value; this.value = current; } }
		public float maxValue { get { return max; } set { max = value; this.value = current; } }
		public float value { get { return current; } set { current = Math.Clamp(value, min, Math.Max(min, max)); } }
	}

	public class InputField : Component
	{
		public string text = "";
	}
}
