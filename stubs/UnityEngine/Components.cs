// Stand-in for the Unity engine's built-in components and assets: Camera, Collider2D, Animator, AudioSource, AudioClip, particles, renderers, Material, Texture and Sprite. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Orthographic, centred on its position.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				List<Camera> cams = Engine.ActiveObjects().SelectMany(g => g.components.OfType<Camera>()).ToList();
				// When no camera is tagged MainCamera this falls back to any camera, where Unity's
				// Camera.main gives null.
				return cams.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? cams.FirstOrDefault();
			}
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 p = transform.position;
			return new Vector3(p.x + (v.x * 2 - 1) * orthographicSize * aspect, p.y + (v.y * 2 - 1) * orthographicSize, p.z + v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 v)
		{
			return ViewportToWorldPoint(new Vector3(v.x / Screen.width, v.y / Screen.height, v.z));
		}
	}

	/// <summary>A circle trigger: two that begin to overlap each get OnTriggerEnter2D.</summary>
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;

		/// <summary>
		/// Every collider here is a circle of this radius scaled by the larger of the x and y
		/// scales, where Unity's Collider2D is only the base of the real shapes.
		/// </summary>
		float worldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
		internal bool Overlaps(Collider2D other)
		{
			Vector3 d = transform.position - other.transform.position;
			d.z = 0;
			return d.magnitude < worldRadius + other.worldRadius;
		}
		internal bool Contains(Vector3 point)
		{
			Vector3 d = transform.position - point;
			d.z = 0;
			return d.magnitude <= worldRadius;
		}
	}

	/// <summary>Records the triggers and bools set on it. An animation clip that shows an object is
	/// modelled by showOnTrigger: setting that trigger activates the object.</summary>
	public class Animator : Behaviour
	{
		public readonly List<string> triggers = new List<string>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public Dictionary<string, GameObject> showOnTrigger = new Dictionary<string, GameObject>();

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			Engine.Report("anim " + gameObject.name + ": " + name);
			GameObject shown;
			// Unity's SetTrigger only drives the animator's state machine; activating an object
			// from a trigger exists only in this stub.
			if (showOnTrigger.TryGetValue(name, out shown)) shown.SetActive(true);
		}
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
	}

	/// <summary>A placeholder clip: only its name.</summary>
	public class AudioClip : Object
	{
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	/// <summary>Reports each clip it plays unless muted.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			if (!mute && clip != null) Engine.Report("play " + clip.name + (loop ? " (loop)" : string.Empty) + (volume != 1 ? " volume " + volume.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) : string.Empty));
		}
		public void Stop()
		{
			if (isPlaying && clip != null && !mute) Engine.Report("stop " + clip.name);
			isPlaying = false;
		}
		public void PlayOneShot(AudioClip oneShot) { PlayOneShot(oneShot, 1); }
		/// <summary>
		/// The volume scale is ignored, so every one-shot sound is reported alike, where Unity
		/// plays it at that scale.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			if (!mute && oneShot != null) Engine.Report("sound " + oneShot.name);
		}
	}

	public class ParticleSystem : Component
	{
		public float startSpeed = 5;
		public float startLifetime = 5;
		/// <summary>
		/// This empty body emits nothing, where Unity starts the particle system.
		/// </summary>
		public void Play() { }
	}

	public class EllipsoidParticleEmitter : Component
	{
		public float maxEnergy = 3;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture == null ? "sprite" : texture.name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { Texture t; return textures.TryGetValue(name, out t) ? t : null; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
