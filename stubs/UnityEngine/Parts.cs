// Stand-in for the Unity engine, not the engine: cameras, sound, animation, materials, art and the
// attributes that the scripts use. Nothing is drawn or heard: each part keeps the state the
// example shows.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Host.objects)
				{
					Camera c = o.GetComponent<Camera>();
					if (c != null && c.enabled && o.activeInHierarchy)
						return c;
				}
				return null;
			}
		}
	}

	public class AudioClip : Object
	{
		// Placeholder clips last a second.
		public float length = 1f;

		public AudioClip(string name) { this.name = name; }
	}

	// A sound that does not loop ends after its clip's length, counted in frames, so a pause of the
	// game's time does not hold it; a paused source holds its place.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing, paused;
		double startedAt, pausedAt;

		static double Now { get { return Host.frame * Host.frameTime; } }

		public bool isPlaying { get { return playing && !paused && (loop || Now - startedAt < clip.length); } }

		public void Play() { playing = true; paused = false; startedAt = Now; }
		public void Stop() { playing = false; paused = false; }
		public void Pause()
		{
			if (isPlaying)
			{
				paused = true;
				pausedAt = Now;
			}
		}

		public void UnPause()
		{
			if (paused)
				startedAt += Now - pausedAt;
			paused = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Host.oneShots.Add(clip.name); }
	}

	public class Animation : Behaviour
	{
		public string playing;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material(string name) { this.name = name; }

		public void SetFloat(string property, float value) { floats[property] = value; }

		public float GetFloat(string property)
		{
			float value;
			return floats.TryGetValue(property, out value) ? value : 0f;
		}
	}

	public class Renderer : Component
	{
		Material[] list = new Material[0];

		public Material[] materials { get { return (Material[])list.Clone(); } set { list = (Material[])value.Clone(); } }
	}

	public static class RenderSettings
	{
		public static Material skybox = new Material("Default-Skybox");
	}

	public class Collider : Component { }

	public class Halo : Behaviour { }

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	// Editor drawing only: nothing is drawn here.
	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
