// Stand-in for the GIF decoder: decode2Texture2D hands the bytes to StbImageSharp and keeps the first frame.
using StbImageSharp;
using UnityEngine;

public class GifDecoder
{
	public Texture2D decode2Texture2D(byte[] gifBytes)
	{
		ImageResult img = ImageResult.FromMemory(gifBytes, ColorComponents.RedGreenBlueAlpha);
		Texture2D tex = new Texture2D(img.Width, img.Height, TextureFormat.ARGB32, false);
		byte[] d = img.Data;
		// The image's rows run top-down; a texture's rows bottom-up.
		for (int y = 0; y < img.Height; y++)
			for (int x = 0; x < img.Width; x++)
			{
				int i = ((img.Height - 1 - y) * img.Width + x) * 4;
				tex.SetPixel(x, y, new Color(d[i] / 255f, d[i + 1] / 255f, d[i + 2] / 255f, d[i + 3] / 255f));
			}
		tex.Apply();
		return tex;
	}
}
