// Stand-in for Unity's drawing, sound and effect components. Nothing is drawn or heard: they keep
// their values; AudioSource.Play prints the name of its object; a camera maps world and screen
// points by a plain projection.
using System;
using System.IO;
using System.IO.Compression;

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

	/// <summary>A texture with RGBA pixels. Nothing is rendered, so the screen it reads is black.</summary>
	public class Texture2D : Object
	{
		int mWidth;
		int mHeight;
		byte[] mPixels;

		/// <summary>
		/// textureFormat and mipChain are ignored, and every pixel is stored as four bytes, RGBA.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			mWidth = width;
			mHeight = height;
			mPixels = new byte[width * height * 4];
		}

		public int width { get { return mWidth; } }
		public int height { get { return mHeight; } }

		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height && destY + y < mHeight; y++)
			{
				for (int x = 0; x < (int)source.width && destX + x < mWidth; x++)
				{
					int i = ((destY + y) * mWidth + destX + x) * 4;
					mPixels[i] = mPixels[i + 1] = mPixels[i + 2] = 0;
					mPixels[i + 3] = 255;
				}
			}
		}

		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, mWidth);
			BigEndian(header, 4, mHeight);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				// PNG rows run from the top; Unity's pixel rows from the bottom.
				for (int y = mHeight - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					z.Write(mPixels, y * mWidth * 4, mWidth * 4);
				}
			}
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
		}

		static void Chunk(Stream png, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, data.Length);
			for (int i = 0; i < 4; i++) { head[4 + i] = (byte)type[i]; }
			png.Write(head, 0, 8);
			png.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) { crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
			}
			byte[] tail = new byte[4];
			BigEndian(tail, 0, (int)~crc);
			png.Write(tail, 0, 4);
		}
	}

	public enum TextureFormat
	{
		ARGB32 = 5,
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		/// <summary>
		/// pivot and pixelsPerUnit are ignored; the sprite keeps only the texture, the rect and the
		/// texture's name.
		/// </summary>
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
		/// <summary>
		/// withChildren is ignored and nothing plays out, so isPlaying stays true until Stop. In
		/// Unity child systems play too, and a non-looping system stops after its duration.
		/// </summary>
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

		/// <summary>
		/// isPlaying stays true until Stop. In Unity it turns false once the clip ends.
		/// </summary>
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
