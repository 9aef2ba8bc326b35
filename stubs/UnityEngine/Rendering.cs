// Stand-in for Unity's drawing, sound and effect components. Nothing is drawn or heard: they keep
// their values; AudioSource.Play prints the name of its object; a camera maps world and screen
// points by a plain projection.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Color backgroundColor;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		Rect PixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }

		// Half the view's height at distance 1 (perspective) or in world units (orthographic).
		float HalfHeight { get { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Rect r = PixelRect;
			float depth = orthographic || Math.Abs(p.z) < 1E-06f ? 1f : p.z;
			float half = HalfHeight;
			float aspect = r.height > 0f ? r.width / r.height : 0f;
			float nx = p.x / depth / (half * aspect);
			float ny = p.y / depth / half;
			return new Vector3(r.x + (nx + 1f) * 0.5f * r.width, r.y + (ny + 1f) * 0.5f * r.height, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect r = PixelRect;
			float half = HalfHeight;
			float aspect = r.height > 0f ? r.width / r.height : 0f;
			float nx = r.width > 0f ? (position.x - r.x) / r.width * 2f - 1f : 0f;
			float ny = r.height > 0f ? (position.y - r.y) / r.height * 2f - 1f : 0f;
			float depth = orthographic ? 1f : position.z;
			Vector3 local = new Vector3(nx * half * aspect * depth, ny * half * depth, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Skybox : Behaviour { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureScale = new Vector2(1f, 1f);

		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
		public float startWidth = 1f;
		public float endWidth = 1f;
	}

	public class Texture2D : Object
	{
		[SerializeField] int mWidth;
		[SerializeField] int mHeight;

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			mWidth = width;
			mHeight = height;
		}

		public int width { get { return mWidth; } }
		public int height { get { return mHeight; } }
	}

	public enum TextureFormat
	{
		ARGB32 = 5,
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, name = texture.name };
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleSystem : Component
	{
		[SerializeField] bool mPlaying;
		public bool loop = true;
		public float duration = 1f;
		public float emissionRate = 10f;
		public float startDelay;
		public float startLifetime = 1f;
		public float startRotation;
		public float startSize = 1f;
		public float startSpeed = 1f;
		public Color startColor = Color.white;

		public bool isPlaying { get { return mPlaying; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { mPlaying = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { mPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		[SerializeField] bool mPlaying;
		public bool loop;
		public float time;
		public float volume = 1f;

		public bool isPlaying { get { return mPlaying; } }

		public void Play()
		{
			mPlaying = true;
			Engine.Print("[sound] " + name);
		}

		public void Stop() { mPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public string state = "";
		readonly System.Collections.Generic.Dictionary<string, bool> mBools = new System.Collections.Generic.Dictionary<string, bool>();

		public void Play(string stateName) { state = stateName; }
		public void SetBool(string name, bool value) { mBools[name] = value; }
	}

	public enum TextAnchor
	{
		UpperCenter = 1,
		LowerCenter = 7,
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUIStyle { }
}
