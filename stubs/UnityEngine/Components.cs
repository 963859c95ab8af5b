// Stand-in for the Unity engine's components: renderer, colliders and 2D overlap, rigid body,
// particles, audio (a sound that plays prints its clip's name) and textures (a real PNG).
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Behaviour
	{
		internal virtual string show() { return "[renderer]"; }
	}

	public class BoxCollider : Behaviour
	{
		public Vector3 center, size = Vector3.one;
		public Bounds bounds { get { return worldBounds(transform, center, size); } }

		/// <summary>
		/// Size is scaled but not rotated, so a rotated box keeps its unrotated extents; Unity's
		/// bounds enclose the rotated box.
		/// </summary>
		internal static Bounds worldBounds(Transform t, Vector3 center, Vector3 size)
		{
			Vector3 s = t.lossyScale;
			return new Bounds(t.TransformPoint(center), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
		}
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset, size = new Vector2(1, 1);
		public Bounds bounds { get { return BoxCollider.worldBounds(transform, offset, size); } }
	}

	public static class Physics2D
	{
		/// <summary>
		/// Only enabled BoxCollider2D boxes are tested here; Unity tests every 2D collider shape.
		/// </summary>
		public static Collider2D[] OverlapAreaAll(Vector2 a, Vector2 b)
		{
			float x0 = Math.Min(a.x, b.x), x1 = Math.Max(a.x, b.x), y0 = Math.Min(a.y, b.y), y1 = Math.Max(a.y, b.y);
			return Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.enabled).Where(c => {
				Bounds o = c.bounds;
				return o.center.x - o.extents.x <= x1 && o.center.x + o.extents.x >= x0 && o.center.y - o.extents.y <= y1 && o.center.y + o.extents.y >= y0;
			}).ToArray();
		}
	}

	public class Rigidbody2D : Component { }
	public class ParticleSystem : Component { }

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// playOnAwake is ignored: nothing plays until Play is called, whereas Unity starts the
		/// clip when the source wakes.
		/// </summary>
		public bool playOnAwake = true, loop, mute;
		public float volume = 1;
		public AudioClip clip;
		/// <summary>
		/// Stays true until Stop, even after a non-looping clip would have ended; Unity turns it
		/// false when such a clip finishes.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = enabled && clip != null;
			if (isPlaying && !mute) Console.WriteLine("Music: " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (enabled && !mute && clip != null) Console.WriteLine("Sound: " + clip.name);
		}
	}

	public enum TextureFormat { RGB24, RGBA32 }

	public class RenderTexture : Object
	{
		public static RenderTexture active;
		public int width, height;
		internal Color[] pixels;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; pixels = new Color[width * height]; }
	}

	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		Color[] pixels;

		public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipmap = true) { Resize(width, height); }

		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			return true;
		}

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		public void Apply() { }

		// Copies the rectangle of the active render texture to (destX, destY); no render texture reads blank.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture from = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
				{
					int sx = (int)source.x + x, sy = (int)source.y + y, dx = destX + x, dy = destY + y;
					if (dx < 0 || dy < 0 || dx >= width || dy >= height) continue;
					bool inside = from != null && sx >= 0 && sy >= 0 && sx < from.width && sy < from.height;
					pixels[dy * width + dx] = inside ? from.pixels[sy * from.width + sx] : new Color(0, 0, 0);
				}
		}

		// A PNG of 8-bit RGBA rows, top row first.
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					foreach (float v in new[] { c.r, c.g, c.b, c.a }) raw.WriteByte((byte)Math.Round(Math.Clamp(v, 0, 1) * 255));
				}
			}
			var data = new MemoryStream();
			using (var z = new ZLibStream(data, CompressionLevel.Optimal, true)) raw.WriteTo(z);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			chunk(png, "IHDR", be(width).Concat(be(height)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
			chunk(png, "IDAT", data.ToArray());
			chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte[] be(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		static void chunk(Stream s, string type, byte[] data)
		{
			byte[] body = type.Select(ch => (byte)ch).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			s.Write(be(data.Length));
			s.Write(body);
			s.Write(be((int)~crc));
		}
	}
}
