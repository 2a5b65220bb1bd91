// Stand-in for the Unity engine's built-in components: 2D physics (Collider2D, BoxCollider2D,
// Rigidbody2D, Physics2D), renderers, animation, particles, audio and the UI components. They keep
// state so it can be read; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 Size { get { return new Vector2(1f, 1f); } }

		void Bounds(out Vector3 c, out Vector3 half)
		{
			c = transform.TransformPoint(offset);
			Vector3 s = transform.lossyScale;
			half = new Vector3(Math.Abs(Size.x * s.x) / 2f, Math.Abs(Size.y * s.y) / 2f, 0f);
		}
		internal bool Overlaps(Collider2D o)
		{
			Bounds(out Vector3 a, out Vector3 ha);
			o.Bounds(out Vector3 b, out Vector3 hb);
			// The boxes stay axis-aligned, since only position, offset and lossyScale are used; in
			// Unity a box collider turns with its object's rotation.
			return Math.Abs(a.x - b.x) <= ha.x + hb.x && Math.Abs(a.y - b.y) <= ha.y + hb.y;
		}
		internal bool Contains(Vector2 p, float radius)
		{
			Bounds(out Vector3 c, out Vector3 h);
			return Math.Abs(p.x - c.x) <= h.x + radius && Math.Abs(p.y - c.y) <= h.y + radius;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		internal override Vector2 Size { get { return size; } }
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}

	public static class Physics2D
	{
		public static Collider2D OverlapCircle(Vector2 point, float radius) { return Host.Hit(point, radius); }
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public int sortingOrder;
		public string sortingLayerName = "Default";
		internal override void Cloned() { material = new Material { color = material.color }; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		/// <summary>
		/// Color here is the material's color, while Unity keeps SpriteRenderer.color as its own
		/// tint, apart from the material.
		/// </summary>
		public Color color { get { return material.color; } set { material.color = value; } }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController = new RuntimeAnimatorController();
		/// <summary>The last trigger set, for the host to read.</summary>
		public string trigger;
		public void SetTrigger(string name) { trigger = name; }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>The clip name last played, for the host to read.</summary>
		public string playing;
		/// <summary>
		/// isPlaying stays true until Stop, since no time passes for the clip; Unity clears it when
		/// a clip that does not loop ends.
		/// </summary>
		public bool Play() { isPlaying = true; playing = clip == null ? "" : clip.name; return true; }
		public bool Play(string name) { isPlaying = true; playing = name; return true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		double endsAt;
		bool started;
		/// <summary>Every clip this source played, in order, for the host to read.</summary>
		public List<AudioClip> played = new List<AudioClip>();

		public bool isPlaying { get { return started && enabled && gameObject.activeInHierarchy && (loop || Time.time < endsAt); } }
		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay)
		{
			if (!enabled) return;
			started = true;
			endsAt = Time.time + delay + (clip == null ? 0f : clip.length);
			played.Add(clip);
		}
		public void PlayOneShot(AudioClip c) { played.Add(c); }
		public void Stop() { started = false; }
		internal override void Cloned() { played = new List<AudioClip>(); started = false; }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class RawImage : Behaviour
	{
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
			public void Invoke() { foreach (Action a in listeners.ToList()) a(); }
		}
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
