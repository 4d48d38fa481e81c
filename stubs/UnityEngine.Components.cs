// Stand-in for the Unity engine (UnityEngine): the built-in components the game's scripts use - Animation with
// clips and events, colliders with trigger checks, Rigidbody, Renderer, AudioSource (logs, plays nothing), Camera and
// Physics.Raycast. Not Unity's code: a plain replacement written from the scripts' calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		static int count;
		[NonSerialized] internal readonly int id = ++count;
		public Vector3 size = new Vector3(20, 20, 20);
		public Vector3 center;
		[SerializeField] bool mEnabled = true;
		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }

		internal bool Live { get { return mEnabled && !IsGone && go.inScene && go.activeInHierarchy; } }
		/// <summary>
		/// This tests only x and y against a box, ignoring z, unlike Unity's colliders, which are
		/// 3D shapes.
		/// </summary>
		internal bool Contains(Vector3 p)
		{
			Vector3 c = transform.TransformPoint(center);
			return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
		}
		internal bool Overlaps(Collider o)
		{
			Vector3 a = transform.TransformPoint(center), b = o.transform.TransformPoint(o.center);
			return Math.Abs(a.x - b.x) * 2 <= size.x + o.size.x && Math.Abs(a.y - b.y) * 2 <= size.y + o.size.y;
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1, drag = 5;
		[NonSerialized] internal Vector3 velocity;
		/// <summary>
		/// This adds force times 0.02 over mass to velocity at once, with no gravity and drag
		/// starting at 5. Unity's Rigidbody applies gravity by default and has drag 0.
		/// </summary>
		public void AddForce(float x, float y, float z) { velocity = velocity + new Vector3(x, y, z) * (0.02f / mass); }
		internal void Step(float dt)
		{
			if (velocity.magnitude < 0.01f) return;
			transform.position = transform.position + velocity * dt;
			velocity = velocity * Math.Max(0, 1 - drag * dt);
		}
	}

	// A legacy particle effect's animator: with autodestruct its object goes when the effect has played.
	public class ParticleAnimator : Behaviour
	{
		public bool autodestruct = true;
		public float lifetime = 1;
		internal override void EngineEnable() { if (autodestruct) Object.Destroy(gameObject, lifetime); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;
		[NonSerialized] bool isPlaying;
		string ClipName(AudioClip c) { return c == null ? "(no clip)" : c.name; }
		/// <summary>
		/// This plays no sound and only logs. Unity's AudioSource plays the clip.
		/// </summary>
		public void Play() { isPlaying = true; Debug.Log("[audio] " + name + " plays " + ClipName(clip) + (loop ? " (loop)" : "")); }
		public void Stop() { if (isPlaying) Debug.Log("[audio] " + name + " stops " + ClipName(clip)); isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Debug.Log("[audio] " + name + " plays once " + ClipName(clip)); }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
		// The screen is the 960 x 640 play area: a screen point is the world point under it.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -10000), Vector3.forward); }
	}

	public static class Physics
	{
		/// <summary>
		/// The ray's direction and distance are ignored. This picks the live collider whose x-y box
		/// holds the ray origin with the lowest z, unlike Unity, which casts along the ray.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Engine.LiveColliders())
			{
				float z = c.transform.position.z;
				if (c.Contains(ray.origin) && z < best) { best = z; hitInfo.collider = c; }
			}
			return hitInfo.collider != null;
		}
	}

	public class AnimationClip
	{
		public string name;
		public float length;
		public bool loop;
		public readonly List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
	}

	public class AnimationState
	{
		public float speed = 1;
		public float time;
		public AnimationClip clip;
		public string name { get { return clip.name; } }
		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour
	{
		public string defaultClip;
		public bool playAutomatically = true;
		public List<AnimationClip> clips = new List<AnimationClip>();
		[NonSerialized] Dictionary<string, AnimationState> states;
		[NonSerialized] AnimationState playing;

		// What the player's prefabs use to give a clip its length, loop and events (time, method name).
		public AnimationClip AddClip(string name, float length, bool loop, params object[] timeAndMethod)
		{
			AnimationClip c = new AnimationClip { name = name, length = length, loop = loop };
			for (int i = 0; i + 1 < timeAndMethod.Length; i += 2)
				c.events.Add(new KeyValuePair<float, string>(Convert.ToSingle(timeAndMethod[i]), (string)timeAndMethod[i + 1]));
			clips.Add(c);
			if (defaultClip == null) defaultClip = name;
			return c;
		}

		public AnimationState this[string name]
		{
			get
			{
				if (states == null)
				{
					states = new Dictionary<string, AnimationState>();
					foreach (AnimationClip c in clips) states[c.name] = new AnimationState { clip = c };
				}
				AnimationState s;
				return states.TryGetValue(name, out s) ? s : null;
			}
		}
		public bool isPlaying { get { return playing != null; } }
		public bool Play() { return defaultClip != null && Play(defaultClip); }
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) { Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			s.time = 0;
			playing = s;
			return true;
		}
		public void CrossFade(string animation) { if (playing == null || playing.name != animation) Play(animation); }
		public void Stop() { playing = null; }
		internal override void EngineEnable() { if (playAutomatically && playing == null && defaultClip != null) Play(defaultClip); }

		internal void Step(float dt)
		{
			AnimationState s = playing;
			if (s == null) return;
			float from = s.time, to = s.time + dt * s.speed;
			bool end = to >= s.length;
			foreach (KeyValuePair<float, string> e in s.clip.events.ToArray())
				if (e.Key >= from && (e.Key < to || end && e.Key <= s.length))
				{
					gameObject.SendMessage(e.Value);
					if (playing != s || IsGone) return;
				}
			if (!end) { s.time = to; return; }
			if (s.clip.loop && s.length > 0) s.time = to % s.length;
			else { s.time = 0; playing = null; }
		}
	}
}
