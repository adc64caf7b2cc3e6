// Stand-in of the Unity engine: renderers, materials, textures, text, cameras, colliders, sound and animation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Renderer : Component
	{
		Material shared;
		bool own;

		public bool enabled { get; set; } = true;

		public Material sharedMaterial { get { return shared; } set { shared = value; own = false; } }

		/// <summary>The object's own copy of the shared material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (!own)
				{
					shared = shared == null ? new Material(Shader.Find("Standard")) : new Material(shared);
					own = true;
				}
				return shared;
			}
			set { shared = value; own = true; }
		}

		internal override void Cloned() { own = false; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int[] triangles { get; set; } = new int[0];
	}

	public class Shader : Object
	{
		static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		Shader() { }

		/// <summary>
		/// A name that no shader has still gives a new shader here, kept per name, unlike Unity,
		/// which returns null.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s))
			{
				s = new Shader();
				s.name = name;
				shaders[name] = s;
			}
			return s;
		}
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		internal Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		internal Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public Material(Shader shader) { this.shader = shader; }

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			mainTexture = source.mainTexture;
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}

		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetColor(string name, Color value) { colors[name] = value; }

		public Color GetColor(string name)
		{
			Color c;
			return colors.TryGetValue(name, out c) ? c : new Color(0, 0, 0, 0);
		}

		public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
		public void SetTextureScale(string name, Vector2 value) { scales[name] = value; }
	}

	public class Texture : Object
	{
		internal int w;
		internal int h;

		public int width { get { return w; } }
		public int height { get { return h; } }
	}

	public enum TextureFormat
	{
		ARGB32 = 5,
		DXT5 = 12
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { w = width; h = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		/// <summary>Takes the size of a PNG image; false when the bytes hold none.</summary>
		public bool LoadImage(byte[] data)
		{
			// Only the width and height are read from the PNG header and no pixels are kept; Unity
			// also decodes JPG data and loads the pixels.
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
	}

	public class Sprite : Object
	{
		internal Texture2D texture;
		internal Rect rect;

		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// The pivot argument is dropped here, where Unity stores it on the sprite.
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			return s;
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = string.Empty;
		public Color color { get; set; } = Color.white;
	}

	public class TextAsset : Object
	{
		string content;

		public TextAsset(string text) { content = text; }

		public string text { get { return content; } }
	}

	public class Camera : Component
	{
		Rect? rect;

		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5;
		public float nearClipPlane { get; set; } = 0.3f;
		public int pixelHeight { get { return (int)pixelRect.height; } }
		public Rect pixelRect { get { return rect ?? new Rect(0, 0, Screen.width, Screen.height); } set { rect = value; } }

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			// Only the object's activity is checked, not whether the Camera component itself is
			// enabled, as Unity requires.
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera cam = go.tag == "MainCamera" && go.activeInHierarchy ? go.GetComponent<Camera>() : null;
					if (cam != null) return cam;
				}
				return null;
			}
		}

		float HalfWidth { get { return orthographicSize * pixelRect.width / pixelRect.height; } }

		/// <summary>
		/// The math is always orthographic, whatever orthographic holds; Unity projects through the
		/// perspective frustum when it is false.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect r = pixelRect;
			float nx = (position.x - r.x) / r.width * 2 - 1;
			float ny = (position.y - r.y) / r.height * 2 - 1;
			return transform.position + transform.rotation * new Vector3(nx * HalfWidth, ny * orthographicSize, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(r.x + (local.x / HalfWidth + 1) / 2 * r.width, r.y + (local.y / orthographicSize + 1) / 2 * r.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			// Rays always run parallel to the camera's forward axis, as for an orthographic
			// camera; Unity fans them out from a perspective camera.
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), transform.rotation * new Vector3(0, 0, 1));
		}
	}

	public struct Ray
	{
		internal Vector3 origin;
		internal Vector3 direction;

		/// <summary>
		/// The direction is kept as given, while Unity normalizes it, so distances from Hit come in
		/// multiples of its length.
		/// </summary>
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		internal float distance;

		public Collider collider { get; internal set; }
	}

	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		internal abstract void Box(out Vector3 center, out Vector3 size);

		/// <summary>Where along the ray it enters the box, or -1 when it misses.</summary>
		internal float Hit(Ray ray)
		{
			Vector3 c, s;
			Box(out c, out s);
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, lo = { c.x - s.x / 2, c.y - s.y / 2, c.z - s.z / 2 }, hi = { c.x + s.x / 2, c.y + s.y / 2, c.z + s.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (os[i] < lo[i] || os[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - os[i]) / ds[i], t2 = (hi[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || far < 0) return -1;
			// A ray that starts inside the box hits at 0 here, while Unity's Raycast skips
			// colliders that contain the ray's origin.
			return Math.Max(near, 0);
		}

		/// <summary>The box's extent in the world, along the world axes.</summary>
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c, s;
			Box(out c, out s);
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = transform.TransformPoint(c + Vector3.Scale(new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f), s));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		Vector3? boxCenter;
		Vector3? boxSize;

		public Vector3 center { get { Vector3 c, s; Box(out c, out s); return c; } set { boxCenter = value; } }
		public Vector3 size { get { Vector3 c, s; Box(out c, out s); return s; } set { boxSize = value; } }

		/// <summary>Unless set, the box fits the object's mesh, else one unit.</summary>
		internal override void Box(out Vector3 c, out Vector3 s)
		{
			c = Vector3.zero;
			s = Vector3.one;
			MeshFilter filter = GetComponent<MeshFilter>();
			if (filter != null && filter.sharedMesh != null && filter.sharedMesh.vertices.Length > 0)
			{
				Vector3 min = filter.sharedMesh.vertices[0], max = min;
				foreach (Vector3 v in filter.sharedMesh.vertices)
				{
					min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
					max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
				}
				c = (min + max) / 2;
				s = max - min;
			}
			if (boxCenter.HasValue) c = boxCenter.Value;
			if (boxSize.HasValue) s = boxSize.Value;
		}
	}

	public class Physics
	{
		/// <summary>The nearest enabled collider of an active object that the ray crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			foreach (Collider c in Engine.Colliders())
			{
				float d = c.Hit(ray);
				if (d >= 0 && (hitInfo.collider == null || d < hitInfo.distance))
				{
					hitInfo.collider = c;
					hitInfo.distance = d;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class AudioClip : Object
	{
		internal float seconds;

		internal AudioClip() { }

		public float length { get { return seconds; } }
	}

	public class AudioSource : Component
	{
		internal bool isPlaying;

		public AudioClip clip { get; set; }
		public float spatialBlend { get; set; } = 1;

		public void Play()
		{
			// No sound plays: the clip name is logged and isPlaying stays true, since nothing here
			// ends playback.
			isPlaying = true;
			Debug.Log("Sound: " + (clip == null ? "(no clip)" : clip.name));
		}
	}

	public class AnimationClip : Object
	{
		internal float seconds;

		public float length { get { return seconds; } }
	}

	public class AnimationState
	{
		public string name { get; internal set; }
		public float speed { get; set; } = 1;
		public float time { get; set; }
		internal AnimationClip clip;
	}

	public class Animation : Component, IEnumerable
	{
		internal List<AnimationState> states = new List<AnimationState>();
		internal string playing;
		internal List<string> queued = new List<string>();

		public AnimationClip clip { get; set; }

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = new AnimationState();
			s.name = newName;
			s.clip = clip;
			states.Add(s);
		}

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public bool Play() { return clip != null && Play(clip.name); }

		public bool Play(string animation)
		{
			if (this[animation] == null) return false;
			playing = animation;
			queued.Clear();
			return true;
		}

		public AnimationState PlayQueued(string animation)
		{
			if (this[animation] != null) queued.Add(animation);
			return this[animation];
		}

		public void Stop()
		{
			playing = null;
			queued.Clear();
		}

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		internal override void Cloned()
		{
			List<AnimationState> copies = new List<AnimationState>();
			foreach (AnimationState s in states) copies.Add(new AnimationState { name = s.name, speed = s.speed, time = s.time, clip = s.clip });
			states = copies;
			queued = new List<string>(queued);
		}
	}

	public class Animator : Component
	{
		internal int playing = -1;

		public bool enabled { get; set; } = true;

		public void Play(int stateNameHash) { playing = stateNameHash; }
	}
}
