// Stand-in for the Unity engine: Texture, Texture2D (RGBA pixels, PNG/JPG through StbImageSharp/StbImageWriteSharp),
// RenderTexture (a pixel buffer nothing draws into but a Camera's clear; created from its construction until Release), Sprite
// and the texture enums. Pixel (0,0) is the bottom left, as in Unity. Textures not yet destroyed are kept, as the engine keeps
// them, for Resources.FindObjectsOfTypeAll.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum FilterMode { Point = 0 }
	public enum TextureWrapMode { Clamp = 1 }
	public enum TextureFormat { ARGB4444 = 2, RGB24 = 3, ARGB32 = 5 }
	public enum RenderTextureFormat { ARGB32 = 0 }

	public class Texture : Object
	{
		internal int w, h;
		internal Color[] pixels = new Color[0];

		internal static readonly List<Texture> made = new List<Texture>();

		internal Texture()
		{
			lock (made) { made.RemoveAll(t => t.m_destroyed); made.Add(this); }
		}

		public virtual int width { get => w; set => w = value; }
		public virtual int height { get => h; set => h = value; }
		public FilterMode filterMode { get; set; } = (FilterMode)1;
		public TextureWrapMode wrapMode { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) : this(width, height, (TextureFormat)4, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.format = format;
			w = width;
			h = height;
			pixels = new Color[w * h];
		}

		public TextureFormat format { get; private set; }

		/// <summary>
		/// Empty in this stub because SetPixel already writes into the pixel array that GetPixel
		/// and the encoders read. Unity's Apply uploads the changed pixels to the GPU, and reads
		/// made before that upload may not see them.
		/// </summary>
		public void Apply() { }

		public Color GetPixel(int x, int y)
		{
			if (wrapMode == TextureWrapMode.Clamp) { x = Math.Clamp(x, 0, w - 1); y = Math.Clamp(y, 0, h - 1); }
			else { x = ((x % w) + w) % w; y = ((y % h) + h) % h; }
			return pixels[y * w + x];
		}

		public Color GetPixelBilinear(float u, float v)
		{
			float x = u * w - 0.5f, y = v * h - 0.5f;
			int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
			float fx = x - x0, fy = y - y0;
			return Mix(Mix(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx), Mix(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx), fy);
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= w || y >= h) return;
			float q = format == TextureFormat.ARGB4444 ? 15 : 255;
			float Cut(float f) => (float)Math.Round(Math.Clamp(f, 0, 1) * q) / q;
			pixels[y * w + x] = new Color(Cut(color.r), Cut(color.g), Cut(color.b), format == TextureFormat.RGB24 ? 1 : Cut(color.a));
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
			// If no RenderTexture is active, every pixel written here is transparent black. Unity
			// reads from the screen in that case.
			var from = RenderTexture.active;
			int sx = (int)source.x, sy = (int)source.y;
			for (int j = 0; j < (int)source.height; j++)
				for (int i = 0; i < (int)source.width; i++)
				{
					int x = sx + i, y = sy + j;
					bool inside = from != null && x >= 0 && y >= 0 && x < from.w && y < from.h && y * from.w + x < from.pixels.Length;
					SetPixel(destX + i, destY + j, inside ? from.pixels[y * from.w + x] : new Color(0, 0, 0, 0));
				}
		}

		public bool LoadImage(byte[] data)
		{
			StbImageSharp.ImageResult img;
			try { img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
			catch (Exception) { return false; }
			if (img == null) return false;
			w = img.Width;
			h = img.Height;
			format = data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8 ? TextureFormat.RGB24 : TextureFormat.ARGB32;
			pixels = new Color[w * h];
			var d = img.Data;
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					int s = ((h - 1 - y) * w + x) * 4;
					pixels[y * w + x] = new Color(d[s] / 255f, d[s + 1] / 255f, d[s + 2] / 255f, d[s + 3] / 255f);
				}
			return true;
		}

		public byte[] EncodeToPNG() =>
			Encode(format == TextureFormat.RGB24 ? 3 : 4, (b, n, s) => new StbImageWriteSharp.ImageWriter().WritePng(b, w, h, Comp(n), s));

		public byte[] EncodeToJPG(int quality) =>
			Encode(3, (b, n, s) => new StbImageWriteSharp.ImageWriter().WriteJpg(b, w, h, Comp(n), s, quality));

		static StbImageWriteSharp.ColorComponents Comp(int n) =>
			n == 3 ? StbImageWriteSharp.ColorComponents.RedGreenBlue : StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha;

		byte[] Encode(int n, Action<byte[], int, Stream> write)
		{
			var b = new byte[w * h * n];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					Color c = pixels[y * w + x];
					int s = ((h - 1 - y) * w + x) * n;
					b[s] = Byte(c.r); b[s + 1] = Byte(c.g); b[s + 2] = Byte(c.b);
					if (n == 4) b[s + 3] = Byte(c.a);
				}
			using (var m = new MemoryStream()) { write(b, n, m); return m.ToArray(); }
		}

		static byte Byte(float f) => (byte)Math.Clamp((int)Math.Round(f * 255), 0, 255);

		static Color Mix(Color a, Color b, float t) =>
			new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}

	public sealed class RenderTexture : Texture
	{
		/// <summary>
		/// depth is ignored and only a colour buffer is kept. Unity uses it for the bits of the
		/// depth buffer.
		/// </summary>
		public RenderTexture(int width, int height, int depth)
		{
			w = width;
			h = height;
			pixels = new Color[w * h];
		}

		public static RenderTexture active { get; set; }
		public RenderTextureFormat format { get; set; }

		/// <summary>
		/// This stub clears the pixels to transparent black. Unity only marks the contents as
		/// undefined.
		/// </summary>
		public void DiscardContents() => Array.Clear(pixels, 0, pixels.Length);

		bool released;
		public bool IsCreated() => !released;
		public void Release() => released = true;
	}

	public sealed class Sprite : Object
	{
		internal readonly Texture2D texture;
		internal readonly Rect rect;

		internal Sprite(string name, Texture2D texture, Rect rect)
		{
			this.name = name;
			this.texture = texture;
			this.rect = rect;
		}
	}
}
