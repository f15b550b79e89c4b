// Stand-in for the Unity engine's built-in components and assets (Sprite, AudioClip, SpriteRenderer,
// CanvasRenderer, ParticleSystem, Animator, Rigidbody2D, Collider2D, Camera): plain state holders,
// nothing is drawn and no physics runs (a collision is handed in by the host).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	// Placeholder art: a blank asset that only has a name.
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class CanvasRenderer : Component
	{
		float alpha = 1f;
		public void SetAlpha(float value) { alpha = value; }
	}

	// Plays when it awakes and stays alive until its duration has passed.
	public class ParticleSystem : Component
	{
		public struct MainModule
		{
			internal ParticleSystem system;
			public float duration { get { return system.duration; } set { system.duration = value; } }
		}

		float duration = 1f;
		bool playing;
		double startTime;

		public MainModule main { get { return new MainModule { system = this }; } }
		public bool isPlaying { get { return playing && Engine.now < startTime + duration; } }

		void Awake() { Play(); }
		public void Play() { playing = true; startTime = Engine.now; }
		public void Stop() { playing = false; }
		public bool IsAlive() { return isPlaying; }
	}

	public class Animator : Component
	{
		readonly HashSet<string> triggers = new HashSet<string>();
		public void SetTrigger(string name) { triggers.Add(name); }
		public void ResetTrigger(string name) { triggers.Remove(name); }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 force;
		public void AddForce(Vector2 added) { force = new Vector2(force.x + added.x, force.y + added.y); }
	}

	public class Collider2D : Component
	{
	}

	public class Collision2D
	{
		public Collider2D collider;
		public Collision2D(Collider2D collider) { this.collider = collider; }
	}

	// Screen and world coordinates are the same here.
	public class Camera : Component
	{
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(); } }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}
}
