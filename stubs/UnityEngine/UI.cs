// Stand-in for the Unity engine's UI and events, not the engine: the state of each element, and
// the events that the example raises for clicks and slides.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> calls = new List<Action>();

		public void AddListener(Action call) { calls.Add(call); }

		public void Invoke()
		{
			foreach (Action call in calls.ToArray())
				call();
		}
	}

	public class UnityEvent<T>
	{
		readonly List<Action<T>> calls = new List<Action<T>>();

		public void AddListener(Action<T> call) { calls.Add(call); }

		public void Invoke(T value)
		{
			foreach (Action<T> call in calls.ToArray())
				call(value);
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent();
	}

	// The value stays within min and max; a new value raises onValueChanged.
	public class Slider : Selectable
	{
		public float minValue, maxValue = 1f;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();
		float current;

		public float value
		{
			get { return current; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v == current)
					return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}
	}
}
